/*
 * Draws a layered 2D character onto existing UI Image objects by loading sprites from Resources
 * and tinting them. LoadFullCharacter takes the saved look from mainSceneScript's static fields
 * and passes it to LoadCharacter. LoadCharacter turns the level into a body tier and calls
 * imageChange once for each body part, clothing piece and tattoo slot. The three color lookups map
 * numeric choices to tints, and the static target and img fields are scratch slots that every
 * imageChange call overwrites.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadCharacter : MonoBehaviour {
	/// <summary>
	/// Scratch references reused by imageChange; they only hold the last object touched and carry
	/// no state from one call to the next.
	/// </summary>
	static GameObject target=null;
	static Image img;

	void Start () {}
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Each int picks a numbered sprite or color option. imgNumber is appended to the body and face
	/// image names, so the same call can target objects with a different suffix; LoadFullCharacter
	/// passes an empty string.
	/// </summary>
	public static void LoadCharacter(int newLevel,int newSkinColor, int newHair,int newHairColor,int newFacialHair,int newFacialHairColor,int newNose,
		int newEyeBrow,int newEyeBrowColor,int newEye,int newTop,int newTopColor,int newPants,int newPantsColor,int newShoe,int newShoeColor, 
		int newBTattoo, int newULArmTatto, int newLLArmTattoo, int newURArmTatto, int newLRArmTattoo, int newULLegTatto, int newLLLegTattoo, int newURLegTatto, int newLRLegTattoo, string imgNumber) {
		// Maps the raw level to a body tier from 1 to 5: 0-4 gives 1, 5-11 gives 2, 12-27 gives 3,
		// 28-39 gives 4, and 40 or more gives 5. A negative level matches no branch and is used
		// unchanged. Example: level 15 becomes 3, so the body loads "character/body/3/body 3".
		if (newLevel >= 0 && newLevel < 5) {newLevel = 1;} else if (newLevel >= 5 && newLevel < 12) {newLevel = 2;} else if (newLevel >= 12 && newLevel < 28) {
			newLevel = 3;} else if (newLevel >= 28 && newLevel < 40) {newLevel = 4;} else if (newLevel >= 40) {newLevel = 5;}

        // Head, ear and mouth always use the first shape, and only eye and nose vary. Eyes get a
        // white tint, which keeps the sprite's own colors, while the other skin parts take the
        // skin color.
        imageChange ("img_head" + imgNumber,	"character/body/head/shapes/1", 		  loadSkinColor(newSkinColor));
		imageChange ("img_ear" + imgNumber,		"character/body/head/ear/ear", 			  loadSkinColor(newSkinColor));
		imageChange ("img_mouth" + imgNumber,	"character/body/head/mouthes/1",		  loadSkinColor(newSkinColor));
        imageChange ("img_eye"+ imgNumber,		"character/body/head/eyes/" + newEye,	  new Color(1,1,1));
		imageChange ("img_nose"+ imgNumber,		"character/body/head/noses/" + newNose,	  loadSkinColor(newSkinColor));
              			
		// Limb and torso sprites are chosen by tier, both as the folder and as the name suffix, so
		// each tier folder must hold all nine parts carrying its own number.
		imageChange ("img_upper_arm_left" + imgNumber,	"character/body/"+newLevel+"/upper arm left "+newLevel,	  loadSkinColor(newSkinColor));
		imageChange ("img_lower_arm_left" + imgNumber,	"character/body/"+newLevel+"/lower arm left "+newLevel,	  loadSkinColor(newSkinColor));
		imageChange ("img_upper_arm_right" + imgNumber,	"character/body/"+newLevel+"/upper arm right "+newLevel,  loadSkinColor(newSkinColor));
		imageChange ("img_lower_arm_right" + imgNumber,	"character/body/"+newLevel+"/lower arm right "+newLevel,  loadSkinColor(newSkinColor));
		imageChange ("img_body" + imgNumber,			"character/body/"+newLevel+"/body "+newLevel,			  loadSkinColor(newSkinColor));
		imageChange ("img_upper_leg_left" + imgNumber,	"character/body/"+newLevel+"/upper leg left "+newLevel,	  loadSkinColor(newSkinColor));
		imageChange ("img_lower_leg_left" + imgNumber,	"character/body/"+newLevel+"/lower leg left "+newLevel,	  loadSkinColor(newSkinColor));
		imageChange ("img_upper_leg_right" + imgNumber,	"character/body/"+newLevel+"/upper leg right "+newLevel,  loadSkinColor(newSkinColor));
		imageChange ("img_lower_leg_right" + imgNumber,	"character/body/"+newLevel+"/lower leg right "+newLevel,  loadSkinColor(newSkinColor));
        // Hand sprites switch between open and closed according to the shared
        // mainSceneScript.handOpen flag, which must be set before this runs.
        if(mainSceneScript.handOpen){
            imageChange ("img_hand_right" + imgNumber,	"character/body/common/hand left open",	 	 loadSkinColor(newSkinColor));
            imageChange ("img_hand_left" + imgNumber,	"character/body/common/hand right open", 	 loadSkinColor(newSkinColor));
        } else {
            imageChange ("img_hand_right" + imgNumber,	"character/body/common/hand left closed",	 loadSkinColor(newSkinColor));
            imageChange ("img_hand_left" + imgNumber,	"character/body/common/hand right closed", 	 loadSkinColor(newSkinColor));
        }
		
		imageChange ("img_right_feet" + imgNumber,	"Character/body/common/feet right",		loadSkinColor(newSkinColor));
		imageChange ("img_left_feet" + imgNumber,	"character/body/common/feet left",	 	loadSkinColor(newSkinColor));
		// Hair, facial hair and eyebrows each pass their own color index through loadHairColor, so
		// they can be tinted differently.
		imageChange ("img_hair" + imgNumber,		"character/body/head/hairs/" + newHair,			loadHairColor(newHairColor));
		imageChange ("img_facialhair" + imgNumber,	"character/body/head/facialhairs/" + newFacialHair,	loadHairColor(newFacialHairColor));
		imageChange ("img_eyebrow" + imgNumber,	 	"character/body/head/eyebrows/" + newEyeBrow, 		loadHairColor(newEyeBrowColor));
		// Both shoe images load the same sprite path with the same color.
		imageChange ("img_left_feet_clothes" ,		"character/clothing/shoes/" + newShoe, loadDressColor(newShoeColor));
		imageChange ("img_right_feet_clothes" ,		"character/clothing/shoes/" + newShoe, loadDressColor(newShoeColor));

		// All pants parts come from one folder per pants number and are all tinted with
		// pantsColor.
		imageChange ("img_boxer" + imgNumber,			"character/clothing/pants/"+newPants+"/boxer",	loadDressColor(newPantsColor));
		imageChange ("img_upper_leg_left_clothes",		"character/clothing/pants/"+newPants+"/upper leg left",	loadDressColor(newPantsColor));
		imageChange ("img_upper_leg_right_clothes",		"character/clothing/pants/"+newPants+"/upper leg right",loadDressColor(newPantsColor));
		imageChange ("img_lower_leg_left_clothes",		"character/clothing/pants/"+newPants+"/lower leg left",	loadDressColor(newPantsColor));
		imageChange ("img_lower_leg_right_clothes",		"character/clothing/pants/"+newPants+"/lower leg right",loadDressColor(newPantsColor));


		// Top sprites sit under the top number and then the tier, so a top needs art for every
		// tier the level can reach.
		imageChange ("img_body_clothes",			"character/clothing/tops/"+newTop+"/"+newLevel+"/body",				loadDressColor(newTopColor));
		imageChange ("img_upper_arm_left_clothes",	"character/clothing/tops/"+newTop+"/"+newLevel+"/upper arm left",	loadDressColor(newTopColor));
		imageChange ("img_lower_arm_left_clothes",	"character/clothing/tops/"+newTop+"/"+newLevel+"/lower arm left",	loadDressColor(newTopColor));
		imageChange ("img_upper_arm_right_clothes",	"character/clothing/tops/"+newTop+"/"+newLevel+"/upper arm right",	loadDressColor(newTopColor));
		imageChange ("img_lower_arm_right_clothes",	"character/clothing/tops/"+newTop+"/"+newLevel+"/lower arm right",	loadDressColor(newTopColor));
		
        // Tattoos show only at tier 3 or higher, which is raw level 12 or more. A tattoo index of
        // zero means none and loads the blank sprite at full opacity. Otherwise the path joins the
        // index and the tier with no separator, so bodyTatto 2 at tier 4 gives
        // "character/tattoo/body/body24", drawn at 75% opacity.
        if (newLevel>2) {
			if(newBTattoo!=0)				{imageChange ("img_body_tattoo",				"character/tattoo/body/body"+newBTattoo+newLevel,											new Color(1,1,1,0.75f));} else {imageChange ("img_body_tattoo", 				"character/tattoo/blank",	new Color(1,1,1));}
			if(newULArmTatto!=0)			{imageChange ("img_upper_arm_left_tattoo",		"character/tattoo/upper arm right/upper arm right"+newULArmTatto+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_upper_arm_left_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
			if(newLLArmTattoo!=0)			{imageChange ("img_lower_arm_left_tattoo",		"character/tattoo/lower arm right/lower arm right"+newLLArmTattoo+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_lower_arm_left_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
			if(newURArmTatto!=0)			{imageChange ("img_upper_arm_right_tattoo",		"character/tattoo/upper arm right/upper arm right"+newURArmTatto+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_upper_arm_right_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
			if(newLRArmTattoo!=0)			{imageChange ("img_lower_arm_right_tattoo",		"character/tattoo/lower arm right/lower arm right"+newLRArmTattoo+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_lower_arm_right_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
 			
            if(newULLegTatto!=0)			{imageChange ("img_upper_leg_left_tattoo",	"character/tattoo/upper leg right/upper leg right"+newULLegTatto+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_upper_leg_left_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
			if(newURLegTatto!=0)			{imageChange ("img_upper_leg_right_tattoo",	"character/tattoo/upper leg right/upper leg right"+newURLegTatto+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_upper_leg_right_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}						
			if(newLLLegTattoo!=0)			{imageChange ("img_lower_leg_left_tattoo",	"character/tattoo/lower leg right/lower leg right"+newLLLegTattoo+newLevel,	new Color(1,1,1,0.75f));} else {imageChange ("img_lower_leg_left_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
			if(newLRLegTattoo!=0)			{imageChange ("img_lower_leg_right_tattoo",	"character/tattoo/lower leg right/lower leg right"+newLRLegTattoo+newLevel, new Color(1,1,1,0.75f));} else {imageChange ("img_lower_leg_right_tattoo",		"character/tattoo/blank",	new Color(1,1,1));}
		
        } else {
			// Below tier 3 every tattoo slot is set back to the blank sprite, which clears any
			// tattoo left by an earlier call.
			imageChange ("img_body_tattoo",				"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_upper_arm_left_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_lower_arm_left_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_upper_arm_right_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_lower_arm_right_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_upper_leg_left_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_upper_leg_right_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_lower_leg_left_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
			imageChange ("img_lower_leg_right_tattoo",	"character/tattoo/blank",	new Color(1,1,1));
		}  
	}

	/// <summary>
	/// Returns a tint for skin options 1 to 6. Any other value, including 0, falls back to the same
	/// color as option 2.
	/// </summary>
	public static Color loadSkinColor(int newSkinColor){
		Color strokeColor;
		switch (newSkinColor) {
		case 1:strokeColor = new Color (0.96470588235f, 0.85098039216f, 0.79607843137f);break;
		case 2:strokeColor = new Color (0.93725490196f, 0.75294117647f, 0.64313725490f);break;
		case 3:strokeColor = new Color (0.83921568627f, 0.55294117647f, 0.41568627450f);break;
		case 4:strokeColor = new Color (0.92941176471f, 0.72156862745f, 0.52549019608f);break;
		case 5:strokeColor = new Color (0.78823529412f, 0.52156862745f, 0.33725490196f);break;
		case 6:strokeColor = new Color (0.35686274510f, 0.23529411765f, 0.15686274510f);break;
		default:strokeColor = new Color (0.93725490196f, 0.75294117647f, 0.64313725490f);break;
		}
		return strokeColor;
	}

	/// <summary>
	/// Maps hair options 1 to 14 to tints. Any other value falls back to the color of option 5.
	/// </summary>
	public static Color loadHairColor(int newHairColor){
		Color strokeColor;
		switch (newHairColor) {
		case 1:strokeColor = new Color (0.03137254902f, 0.03137254902f, 0.03137254902f);break;
		case 2:strokeColor = new Color (0.78431372550f, 0.78431372550f, 0.78431372550f);break;
		case 3:strokeColor = new Color (0.89803921569f, 0.78431372550f, 0.65882352941f);break;
		case 4:strokeColor = new Color (0.70980392157f, 0.32156862745f, 0.22352941176f);break;
		case 5:strokeColor = new Color (0.56862745098f, 0.33333333333f, 0.23921568627f);break;
		case 6:strokeColor = new Color (0.88235294118f, 0.43529411765f, 0.15686274510f);break;
		case 7:strokeColor = new Color (0.43529411765f, 0.21568627451f, 0.14901960784f);break;
		case 8:strokeColor = new Color (0.94509803922f, 0.35294117647f, 0.13725490196f);break;
		case 9:strokeColor = new Color (0.96470588235f, 0.54901960784f, 0.12156862745f);break;
		case 10:strokeColor = new Color (0.99215686275f, 0.72156862745f, 0.07450980392f);break;
		case 11:strokeColor = new Color (1.00000000000f, 1.00000000000f, 0.00000000000f);break;
		case 12:strokeColor = new Color (1.00000000000f, 0.00000000000f, 0.00000000000f);break;
		case 13:strokeColor = new Color (0.00000000000f, 0.64705882353f, 0.30980392157f);break;
		case 14:strokeColor = new Color (0.00000000000f, 0.00000000000f, 1.00000000000f);break;
		default:strokeColor = new Color (0.56862745098f, 0.33333333333f, 0.23921568627f);break;
		}
		return strokeColor;
	}

	/// <summary>
	/// Maps clothing options 1 to 14 to tints. Any other value gets white, the same as option 1.
	/// </summary>
	public static Color loadDressColor(int newDressColor){
		Color strokeColor;
		switch (newDressColor) {
		case 1:  strokeColor = new Color (1.00000000000f, 1.00000000000f, 1.00000000000f);break;
		case 2:  strokeColor = new Color (0.03529411765f, 0.03137254902f, 0.02352941176f);break;
		case 3:  strokeColor = new Color (0.93333333333f, 0.10980392157f, 0.14509803922f);break;
		case 4:  strokeColor = new Color (0.71372549020f, 0.13725490196f, 0.40392156863f);break;
		case 5:  strokeColor = new Color (0.40000000000f, 0.17254901961f, 0.56470588235f);break;
		case 6:  strokeColor = new Color (0.32549019608f, 0.30980392157f, 0.63921568627f);break;
		case 7:  strokeColor = new Color (0.00000000000f, 0.46666666667f, 0.69411764706f);break;
		case 8:  strokeColor = new Color (0.42745098039f, 0.78431372550f, 0.74901960784f);break;
		case 9:  strokeColor = new Color (0.00000000000f, 0.64705882353f, 0.30980392157f);break;
		case 10: strokeColor = new Color (0.68235294118f, 0.81960784314f, 0.21568627451f);break;
		case 11: strokeColor = new Color (0.99607843137f, 0.94901960784f, 0.00000000000f);break;
		case 12: strokeColor = new Color (0.99215686275f, 0.72156862745f, 0.07450980392f);break;
		case 13: strokeColor = new Color (0.96470588235f, 0.54901960784f, 0.12156862745f);break;
		case 14: strokeColor = new Color (0.94509803922f, 0.35294117647f, 0.13725490196f);break;
		default: strokeColor = new Color (1.00000000000f, 1.00000000000f, 1.00000000000f);break;
		}
		return strokeColor;
	}

	/// <summary>
	/// Finds the UI object by name, loads the sprite and sets its tint. GameObject.Find only
	/// returns active objects, so the target must exist and be active; if it is missing, target
	/// stays null and the GetComponent call throws. A path with no sprite makes Resources.Load
	/// return null, which leaves the image with no sprite.
	/// </summary>
	public static void imageChange(string newTarget, string newSprite,Color newColor) {
		target =  GameObject.Find(newTarget);
		img =  target.GetComponent<Image>();
		#pragma warning disable 618
		img.sprite = Resources.Load<Sprite>(newSprite);
		// A UI Image color multiplies the sprite's pixels, so white shows the art unchanged.
		img.color = newColor;
	}

	/// <summary>
	/// Redraws the player's figure from whatever mainSceneScript currently holds, so call
	/// mainSceneScript.loadCharacter first if the figure must match the save. The empty imgNumber
	/// targets the image names that have no suffix.
	/// </summary>
	public static void LoadFullCharacter(){
		LoadCharacter(mainSceneScript.characterLevel,mainSceneScript.skinColor,
			mainSceneScript.hair,mainSceneScript.hairColor,
			mainSceneScript.facialHair,mainSceneScript.facialHairColor, mainSceneScript.nose,
			mainSceneScript.eyeBrow, mainSceneScript.eyeBrowColor, mainSceneScript.eye,
			mainSceneScript.top, mainSceneScript.topColor,
			mainSceneScript.pants, mainSceneScript.pantsColor,
			mainSceneScript.shoe, mainSceneScript.shoeColor, 
			mainSceneScript.bodyTatto, 
			mainSceneScript.upperLeftArmTatto, mainSceneScript.lowerLeftArmTatto, mainSceneScript.upperRightArmTatto, mainSceneScript.lowerRightArmTatto, 
			mainSceneScript.upperLeftLegTatto, mainSceneScript.lowerLeftLegTatto, mainSceneScript.upperRightLegTatto, mainSceneScript.lowerRightLegTatto,"");
	}
}
