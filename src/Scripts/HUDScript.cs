/*
 * Mirrors level, money, XP, energy and nutrition from mainSceneScript into the HUD texts. Start
 * copies the inspector references into static fields so that other scripts can call the static
 * loaders. Each loadHUDDatas setter saves the new value, keeps the old one and clears an ok flag.
 * Update then counts the shown number toward the new value by 0.5 per frame and sets the flag
 * again when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HUDScript : MonoBehaviour {
	public Image img_HUD_puplic;
	public Text txt_lvl_puplic;
	public Text txt_money_puplic;
	public Text txt_xp_puplic;
	public Text txt_energy_puplic;
	
	public Image img_nutrition_puplic;
	public Text txt_nutrition_puplic;
	
	/// <summary>
	/// Set in Start; the static methods use these, so a HUDScript must have started before they are
	/// called.
	/// </summary>
	public static Image img_HUD;
	public static Text txt_lvl;
	public static Text txt_money;
	public static Text txt_xp;
	public static Text txt_energy;
	
	public static Image img_nutrition;
	public static Text txt_nutrition;
	
	/// <summary>
	/// XP at which the current level ends; it is the denominator of the XP text.
	/// </summary>
	static int xpMax;
	
	/// <summary>
	/// Cleared while a readout is counting; the scene exit handlers wait until all three are true.
	/// </summary>
	public static bool isMoneyOk	= true;
	public static bool isEnergyOk	= true;
	public static bool isXPOk		= true;
	
	public static float eredetiMoney;
	float segedMoney;
	
	public static float eredetiEnergy;
	float segedEnergy;

	public static float eredetiXP;
	float segedXP;
	
	void Start() {
		img_HUD			= img_HUD_puplic;
		img_HUD.transform.localPosition	= new Vector2(-10f, 500f);
		
		txt_lvl			= txt_lvl_puplic;
		txt_money		= txt_money_puplic;
		txt_xp			= txt_xp_puplic;
		txt_energy		= txt_energy_puplic;
		
		img_nutrition		= img_nutrition_puplic;
		// Alpha 0 hides the nutrition icon and text until loadHUDDatas finds nutrition above zero.
		img_nutrition		.color = new Color (255f, 206f, 0f, 0f);
		txt_nutrition		= txt_nutrition_puplic;
		txt_nutrition		.color = new Color (0f, 0f, 0f, 0f);
		
		loadHUDDatas();
	}
	
	void Update() {
		if (!isMoneyOk) {
			if (eredetiMoney < mainSceneScript.money) {
				segedMoney += 0.5f;
				txt_money.text = Mathf.Round(eredetiMoney + segedMoney) + "$";
				// Stops once within 1 of the target, resets both fields and writes the exact
				// value, so the rounded float counter is not left on screen.
				if ((eredetiMoney + segedMoney) >= (mainSceneScript.money - 1)) {
					isMoneyOk = true;
					eredetiMoney = 0;
					segedMoney = 0;
					txt_money.text = mainSceneScript.money + "$";
				}
			} else if (eredetiMoney > mainSceneScript.money) {
				segedMoney -= 0.5f;
				txt_money.text = Mathf.Round(eredetiMoney + segedMoney) + "$";
				if ((eredetiMoney + segedMoney) <= (mainSceneScript.money - 1)) {
					isMoneyOk = true;
					eredetiMoney = 0;
					segedMoney = 0;
					txt_money.text = mainSceneScript.money + "$";
				}
			}
		}
		if (!isEnergyOk) {
			if (eredetiEnergy < mainSceneScript.energy) {
				segedEnergy += 0.5f;
				txt_energy.text = Mathf.Round(eredetiEnergy + segedEnergy) + "%";
				if ((eredetiEnergy + segedEnergy) >= (mainSceneScript.energy - 1)) {
					isEnergyOk = true;
					eredetiEnergy = 0;
					segedEnergy = 0;
					txt_energy.text = mainSceneScript.energy + "%";
				}
			} else if (eredetiEnergy > mainSceneScript.energy) {
				segedEnergy -= 0.5f;
				txt_energy.text = Mathf.Round(eredetiEnergy + segedEnergy) + "%";
				if ((eredetiEnergy + segedEnergy) <= (mainSceneScript.energy - 1)) {
					isEnergyOk = true;
					eredetiEnergy = 0;
					segedEnergy = 0;
					txt_energy.text = mainSceneScript.energy + "%";
				}
			}
		}
		// XP only counts upward; when it finishes, it recomputes level and xpMax, saves a raised
		// level and sets trainingEndScript.levelUp.
		if (!isXPOk) {
			if (eredetiXP < mainSceneScript.xp) {
				segedXP += 0.5f;
				txt_xp.text = Mathf.Round(eredetiXP + segedXP) + "/" + xpMax;
				if ((eredetiXP + segedXP) >= (mainSceneScript.xp - 1)) {
					isXPOk = true;
					XPCounter();
					if (mainSceneScript.characterLevel < LVLCounter()) {
						mainSceneScript.characterLevel = LVLCounter();
						PlayerPrefs.SetInt("characterLevel", mainSceneScript.characterLevel);
						XPCounter();
						trainingEndScript.levelUp = true;
					}
					mainSceneScript.characterLevel = LVLCounter();
					eredetiXP = 0;
					segedXP = 0;
					txt_xp.text = mainSceneScript.xp + "/" + xpMax;
				}
			}
		}
	}
	
	/// <summary>
	/// Sums 2*i*i+40 for i from 1 to the current level, giving the XP at which the next level
	/// starts: level 1 gives 42, level 2 gives 42+48 = 90.
	/// </summary>
	static void XPCounter() {
		xpMax = 0;
		for (int i = 1; i <= LVLCounter(); i++) {
			xpMax += (2 * (i * i) + 40);
		}
	}
	
	/// <summary>
	/// Subtracts the per-level costs 2*i*i+40 from total XP until the remainder goes negative,
	/// counting the steps. Example: xp 41 becomes -1 after one step, so level 1; xp 42 becomes 0,
	/// then -48, so level 2.
	/// </summary>
	public static int LVLCounter() {
		float remainingXP = mainSceneScript.xp;
		int i = 1;
		int j = 0;
		
		while (remainingXP >= 0) {
			remainingXP -= (2 * (i * i) + 40);
			i++;
			j++;
		}
		return j;
	}

	public static void loadHUDDatas() {
		XPCounter();
		if (mainSceneScript.characterLevel < LVLCounter()) {
			mainSceneScript.characterLevel = LVLCounter();
			PlayerPrefs.SetInt("characterLevel", mainSceneScript.characterLevel);
			XPCounter();
			trainingEndScript.levelUp = true;
			Debug.Log("LEVEL UP!!!");
		}
		mainSceneScript.characterLevel = LVLCounter();
		txt_lvl.text = "LEVEL" + mainSceneScript.characterLevel;

		if (isMoneyOk) 	txt_money.text = mainSceneScript.money	.ToString() + "$";
		txt_xp.text 		= mainSceneScript.xp.ToString() + "/" + xpMax;
		txt_energy.text 	= mainSceneScript.energy.ToString() + "%";
		
		if (mainSceneScript.nutrition > 0) {
			img_nutrition.color = new Color (1f, 206f / 255f, 0f, 1f);
			txt_nutrition.color = new Color (0f, 0f, 0f, 1f);
			txt_nutrition.text = mainSceneScript.nutrition_quantity + "X";
		}
	}

	/// <summary>
	/// Does nothing when old and new match; otherwise it saves the new XP, starts the count-up from
	/// the old value and updates the leaderboard.
	/// </summary>
	public static void loadHUDDatasXP(int neweredetiXP, int newXP) {
		
		if (neweredetiXP != newXP) {
			eredetiXP = neweredetiXP;
			mainSceneScript.xp = newXP;
			PlayerPrefs.SetInt("xp", mainSceneScript.xp);
			isXPOk = false;
			
			citySceneScript.setXPGoogle("LEADERBOARD_ID_XP");
		}
	}

	public static void loadHUDDatasMoney(int neweredetiMoney, int newMoney) {
		if (neweredetiMoney != newMoney) {
			eredetiMoney = neweredetiMoney;
			mainSceneScript.money = newMoney;
			PlayerPrefs.SetInt("money", mainSceneScript.money);
			isMoneyOk = false;
		}
	}
	
	public static void loadHUDDatasEnergy(int neweredetiEnergy, int newEnergy) {
		// Clamps to 0–100 before comparing, so energy 100 asked to go to 120 clamps to 100 and
		// changes nothing.
		if (newEnergy > 100) newEnergy = 100;
		if (newEnergy < 0) newEnergy = 0;
		
		if (neweredetiEnergy != newEnergy) {
			eredetiEnergy = neweredetiEnergy;
			mainSceneScript.energy = newEnergy;
			if(mainSceneScript.energy > 100) mainSceneScript.energy = 100;
			PlayerPrefs.SetInt("energy", mainSceneScript.energy);
			isEnergyOk = false;
		}
	}
}
