/*
 * Holds the game's player state in static fields that other scripts read and write directly, for
 * example loadCharacter reading the look options and handOpen. At scene start, loadCharacter
 * copies saved values from PlayerPrefs into these fields when a character exists; otherwise the
 * initializers below stay in force. set updates a row of shop items against money and level, and
 * setDifficulty derives a difficulty value from the level.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;

public class mainSceneScript : MonoBehaviour {
	public static int	 	 sound			= 1;
	
	public static int 		 xp;
	public static int        characterLevel	= 1;

	public static int 		 money			= 100;
	public static int 		 energy			= 100;

	/// <summary>
	/// Read from PlayerPrefs; only the value 1 makes loadCharacter load the rest of the save.
	/// </summary>
	public static int 		 isCreated;

	public static int skinColor		= 1;
	public static int hair			= 1;
	public static int hairColor	    = 1;
	public static int facialHair	= 1;
	public static int facialHairColor=1;
	public static int eyeBrow		= 1;
	public static int eyeBrowColor	= 1;
	public static int eye			= 1;
	public static int nose			= 1;
	public static int top			= 1;
	public static int topColor	    = 1;
	public static int pants			= 1;
	/// <summary>
	/// Pants start with dress color 7, while every other look option starts at 1.
	/// </summary>
	public static int pantsColor	= 7;
	public static int shoe			= 1;
	public static int shoeColor	    = 1;

	public static int bodyTatto;
	public static int upperLeftArmTatto;
	public static int lowerLeftArmTatto;
	public static int upperRightArmTatto;
	public static int lowerRightArmTatto;
	public static int upperLeftLegTatto;
	public static int lowerLeftLegTatto;
    public static int upperRightLegTatto;
    public static int lowerRightLegTatto;

    public static DateTime timeRemaining;
    public static int isWorking;
    public static int workingMoneyPlus;
    public static int isSleeping;
    public static int sleepingEnergyPlus;

    public static int nutrition;
    public static int nutrition_quantity;

    /// <summary>
    /// Default used until setDifficulty recomputes it from the level.
    /// </summary>
    public static float difficulty = 0.005f;
    public static float percentUp = 0.08f;

    public static int isFirstStart = 1;
    public static int isBarberFirstStart;
    public static int isRestaurantFirstStart;
    public static int isNutritionFirstStart;
    public static int isTattooFirstStart;
    public static int isDressFirstStart = 1; 
    public static int isWorkFirstStart;
    public static int isReceptionFirstStart;

    public static string cityDialog=string.Empty;

    public static int notificationID;

    public static GameObject GameMusic;
    /// <summary>
    /// Scratch references reused by set; each call overwrites them.
    /// </summary>
    public static GameObject target;
    public static Image img;
    public static Text txt;
    public static Button btn;
    public static int firstTraingGoogle = 1;

    public static bool googlePlayTry;
    public static bool googlePlayIn;
    /// <summary>
    /// Read by loadCharacter.LoadCharacter to pick open or closed hand sprites.
    /// </summary>
    public static bool handOpen = true;

    public static DateTime timeRemainingFreeGift;
    public static int notificationIDFreeGift;

    public static int excercise=0;
    public static int times=0;

    void Start () { loadCharacter ();
        Debug.Log("MAINSTART");
	}
	// Update is called once per frame
	void Update () {}

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a key that was never saved replaces its
    /// field's default with 0 instead of keeping it.
    /// </summary>
    public static void loadCharacter() {
        isCreated= PlayerPrefs.GetInt("isCreated");
        if(isCreated==1) {
            Debug.Log("LOADCHARACTER");
            sound =             PlayerPrefs.GetInt("sound");
            characterLevel = 	PlayerPrefs.GetInt("characterLevel");

            xp = 		    PlayerPrefs.GetInt("xp");

            money = 		PlayerPrefs.GetInt("money");
            energy = 		PlayerPrefs.GetInt("energy");
            
            skinColor =  	PlayerPrefs.GetInt("skinColor");
            hair =  	    PlayerPrefs.GetInt("hair");
            hairColor =  	PlayerPrefs.GetInt("hairColor");
            facialHair = 	PlayerPrefs.GetInt("facialHair");
            facialHairColor=PlayerPrefs.GetInt("facialHairColor");
            eyeBrow =  	    PlayerPrefs.GetInt("eyeBrow");
            eyeBrowColor=  	PlayerPrefs.GetInt("eyeBrowColor");
            eye =  	        PlayerPrefs.GetInt("eye");
            nose =  	    PlayerPrefs.GetInt("nose");
            top =  	        PlayerPrefs.GetInt("top");
            topColor=       PlayerPrefs.GetInt("topColor");
            pants =  	    PlayerPrefs.GetInt("pants");
            pantsColor =   	PlayerPrefs.GetInt("pantsColor");
            shoe =  	    PlayerPrefs.GetInt("shoe");
            shoeColor =  	PlayerPrefs.GetInt("shoeColor");

            bodyTatto = 	PlayerPrefs.GetInt("bodyTatto");
            upperLeftArmTatto = 	PlayerPrefs.GetInt("upperLeftArmTatto");
            lowerLeftArmTatto = 	PlayerPrefs.GetInt("lowerLeftArmTatto");
            upperRightArmTatto = 	PlayerPrefs.GetInt("upperRightArmTatto");
            lowerRightArmTatto = 	PlayerPrefs.GetInt("lowerRightArmTatto");
            upperLeftLegTatto = 	PlayerPrefs.GetInt("upperLeftLegTatto");
            lowerLeftLegTatto = 	PlayerPrefs.GetInt("lowerLeftLegTatto");
            upperRightLegTatto =  	PlayerPrefs.GetInt("upperRightLegTatto");
            lowerRightLegTatto = 	PlayerPrefs.GetInt("lowerRightLegTatto");

            sleepingEnergyPlus = PlayerPrefs.GetInt("sleepingEnergyPlus");
            workingMoneyPlus = 	 PlayerPrefs.GetInt("workingMoneyPlus");

            nutrition = PlayerPrefs.GetInt("nutrition");
            nutrition_quantity = PlayerPrefs.GetInt("nutrition_quantity");

            isFirstStart = PlayerPrefs.GetInt("isFirstStart");
            isBarberFirstStart = PlayerPrefs.GetInt("isBarberFirstStart");
            isRestaurantFirstStart = PlayerPrefs.GetInt("isRestaurantFirstStart");
            isNutritionFirstStart = PlayerPrefs.GetInt("isNutritionFirstStart");
            isTattooFirstStart = PlayerPrefs.GetInt("isTattooFirstStart");
            isWorkFirstStart = PlayerPrefs.GetInt("isWorkFirstStart");
            isReceptionFirstStart = PlayerPrefs.GetInt("isReceptionFirstStart"); 
            isDressFirstStart = PlayerPrefs.GetInt("isDressFirstStart");

            notificationID = PlayerPrefs.GetInt("notificationID");
            firstTraingGoogle = PlayerPrefs.GetInt("firstTraingGoogle");

            // The gift time is stored as a string holding a 64-bit number. Convert.ToInt64 parses
            // it and DateTime.FromBinary rebuilds the time, and a string that is not a valid
            // number makes Convert throw.
            timeRemainingFreeGift = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("timeRemainingFreeGift")));
            notificationIDFreeGift = PlayerPrefs.GetInt("notificationIDFreeGift");
        }        
    }

    /// <summary>
    /// For each index i, set finds the objects named strtxt, strbtn and strimg followed by i+1 and
    /// writes the cost with a dollar sign. It enables the button only when the cost fits within
    /// money and enableds[i] is at most characterLevel; otherwise the button is disabled and its
    /// image and text become fully transparent. enableds must be at least as long as costs.
    /// Example: costs {50, 200}, enableds {1, 1} and money 100 show item 1 and hide item 2.
    /// </summary>
    public static void set(int[] costs,int[] enableds, string strtxt, string strbtn, string strimg) {
        for(int i=0;i<costs.Length;i++) {
            // Object names are 1-based, so the first entry targets strtxt + "1"; a missing object
            // makes GetComponent throw.
            target =  GameObject.Find(strtxt + (i+1));
            Debug.Log(strtxt + (i+1));
            txt =  target.GetComponent<Text>();
            txt.text = costs[i].ToString()+"$";

            target =  GameObject.Find(strbtn + (i+1));
            btn =  target.GetComponent<Button>();

            target =  GameObject.Find(strimg + (i+1));
            img =  target.GetComponent<Image>();

            if (costs[i] <= money) {
                if (enableds[i] <= characterLevel) {
                    btn.interactable = true;
                    img.color = new Color(1, 1, 1, 1);
                    txt.color = new Color(1, 1, 1, 1);
                } else {
                    btn.interactable = false;
                    img.color = new Color(1, 1, 1, 0);
                    txt.color = new Color(1, 1, 1, 0);
                }
            } else {
                btn.interactable = false;
                img.color = new Color(1, 1, 1, 0);
                txt.color = new Color(1, 1, 1, 0);
            }
        }
    }

    /// <summary>
    /// Resets difficulty to 0.006 and subtracts level / 1.7 ten-thousandths, so higher levels give
    /// smaller values. Level 17 gives 0.006 - 0.001 = 0.005. At level 50 the drop is about
    /// 0.0029412, and above 50 the same constant is subtracted, so the result stays near 0.0030588
    /// from then on. The value is both stored in the static field and returned.
    /// </summary>
    public static float setDifficulty() {
        difficulty=0.006f;
        if (characterLevel <= 50) {
            difficulty -= (characterLevel / 1.7f)*0.0001f;
        } else {difficulty -= 0.0029411763f;}
        Debug.Log("DIF: "+difficulty);
        return difficulty;
    }


}
