/*
 * Runs the tattoo shop, where the player picks a body part, then a design, sees its price and buys
 * it. SelectBodyPos stores the part in whatPos, and SelectTattoo turns the design number into cost
 * from the matching table. BuyTattoo charges through HUDScript, saves the design for that part in
 * mainSceneScript and PlayerPrefs, and redraws the character. Panels are shown and hidden by
 * moving them to set positions. Flirting succeeds at character level 35 or more and pays 100 once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tattooScript : MonoBehaviour {
	public Text txtSelectorTitle;
	public Text txt_tattoo_cost;
	public Image imgSelector;
	public Image imgTattooSelector;
	public Image imgBodyTattoos;
	public Image imgLowerArmTattoos;
	public Image imgUpperArmTattoos;
	public Image imgUpperLegTattoos;
	public Image imgLowerLegTattoos;
	public Image imgCost;
	public Image imgBubbles;
	public Image img_flirt_S_F;
	int cost;
	int whatPos;
	int whatTattoo;

	public Image img_karakter;
	public Image img_ual;
	public Image img_lal;
	public Image img_uar;
	public Image img_lar;
	public Image img_ull;
	public Image img_lll;
	public Image img_ulr;
	public Image img_llr;
	
	/// <summary>
	/// Minimum characterLevel for flirt to succeed.
	/// </summary>
	int flirtLevel		= 35;
	bool sideIsLeft 	= true;
	string tattoo 		= string.Empty;
	
	/// <summary>
	/// Cost tables are indexed by design number minus one; each enabled array has the same length
	/// as its cost array, and the two go to mainSceneScript.set together.
	/// </summary>
	int[] bodyCosts 	= {40, 70, 100};
	int[] bodyEnabled 	= {20, 28,  37};
	
	int[] uaCosts 		= {20, 25, 30,  40, 45, 45, 50};
	int[] uaEnabled 	= {20, 20, 24,  28, 31, 36, 41};
	
	int[] laCosts 		= {20, 25, 30, 40, 40, 48};
	int[] laEnabled 	= {20, 24, 28, 31, 36, 41};
	
	int[] ulCosts 		= {20, 28, 35, 42, 50};
	int[] ulEnabled 	= {20, 24, 28, 36, 41};
	
	int[] llCosts 		= {20, 25, 30, 40, 45};
	int[] llEnabled 	= {20, 24, 28, 36, 41};
	
	void Start() {
        loadCharacter.LoadFullCharacter();
		tattoo = string.Empty;
		hideSelectors();
		hideBubbles();
		
		setCosts();
		setKarakterRotation();
		// 1 means first visit: the intro plays once and 0 is stored, so later visits show the
		// bubbles instead; 2, set after the flirt reward, also skips the intro.
		if (mainSceneScript.isTattooFirstStart == 1) {
			dialogScript.playFirst("tattoo");
			mainSceneScript.isTattooFirstStart = 0;
			PlayerPrefs.SetInt("isTattooFirstStart", mainSceneScript.isTattooFirstStart);
		}
		else showBubbles();
        AirScript.startAirBannerAdBottom();
    }
	
	void Update() {
		
	}
	
	void setCosts() {
		// Each call gets a price table, its paired table and the names of one body-part button's
		// text, button and image; BuyTattoo and flirtSuccess run it again.
		mainSceneScript.set(bodyCosts, bodyEnabled, 		"txt_bodytattocost", 	"btn_bodytatto", 	"img_bodytattocost");
		mainSceneScript.set(uaCosts, uaEnabled, 			"txt_uatattocost", 		"btn_uatatto", 		"img_uatattocost");
		mainSceneScript.set(laCosts, laEnabled, 			"txt_latattocost", 		"btn_latatto", 		"img_latattocost");
		mainSceneScript.set(ulCosts, ulEnabled, 			"txt_ultattocost", 		"btn_ultatto", 		"img_ultattocost");
		mainSceneScript.set(llCosts, llEnabled, 			"txt_lltattocost", 		"btn_lltatto", 		"img_lltattocost");
	}

	void hideSelectors() {
		// Parks every selector panel and the cost box at the same far position instead of
		// disabling them; SelectBodyPos and SelectTattoo call this first, before placing the panel
		// they need.
		imgTattooSelector.transform.localPosition		= new Vector2(-1300, 1400);
		imgBodyTattoos.transform.localPosition			= new Vector2(-1300, 1400);
		imgLowerArmTattoos.transform.localPosition		= new Vector2(-1300, 1400);
		imgUpperArmTattoos.transform.localPosition		= new Vector2(-1300, 1400);
		imgUpperLegTattoos.transform.localPosition		= new Vector2(-1300, 1400);
		imgLowerLegTattoos.transform.localPosition		= new Vector2(-1300, 1400);
		imgCost.transform.localPosition				= new Vector2(-1300, 1400);
	}
	
	public void tattooSelector() {
		hideBubbles();
		txtSelectorTitle.text = "SELECT A BODY PART";
		imgSelector.transform.localPosition = new Vector2(-480f, 370f);
		imgTattooSelector.transform.localPosition = new Vector2(-30, 30);
	}
	
	/// <summary>
	/// pos 1 is the body; 2–9 come in left/right pairs for upper arm, lower arm, upper leg and
	/// lower leg, which share one panel and differ only in title and whatPos. Any other value just
	/// hides the panels.
	/// </summary>
	public void SelectBodyPos(int pos) {
		hideSelectors();
		whatPos = pos;
		switch (whatPos) {
			case 1:
				txtSelectorTitle.text = "BODY TATTOOS";
				imgBodyTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 2:
				txtSelectorTitle.text = "UPPER ARM LEFT TATTOOS";
				imgUpperArmTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 3:
				txtSelectorTitle.text = "UPPER ARM RIGHT TATTOOS";
				imgUpperArmTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 4:
				txtSelectorTitle.text = "LOWER ARM LEFT TATTOOS";
				imgLowerArmTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 5:
				txtSelectorTitle.text = "LOWER ARM RIGHT TATTOOS";
				imgLowerArmTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 6:
				txtSelectorTitle.text = "UPPER LEG LEFT TATTOOS";
				imgUpperLegTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 7:
				txtSelectorTitle.text = "UPPER LEG RIGHT TATTOOS";
				imgUpperLegTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 8:
				txtSelectorTitle.text = "LOWER LEG LEFT TATTOOS";
				imgLowerLegTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
			case 9:
				txtSelectorTitle.text = "LOWER LEG RIGHT TATTOOS";
				imgLowerLegTattoos.transform.localPosition = new Vector2(-30, 15);
				break;
		}
	}
	
	/// <summary>
	/// tattooNumber is 1-based: with whatPos 2 and tattooNumber 3, cost = uaCosts[2] = 30. A number
	/// past the table's length throws, and a whatPos outside 1–9 keeps the previous cost.
	/// </summary>
	public void SelectTattoo(int tattooNumber) {
		whatTattoo = tattooNumber;
		switch (whatPos) {
			case 1: cost = bodyCosts[tattooNumber - 1]; break;
			case 2: cost = uaCosts[tattooNumber - 1]; break;
			case 3: cost = uaCosts[tattooNumber - 1]; break;
			case 4: cost = laCosts[tattooNumber - 1]; break;
			case 5: cost = laCosts[tattooNumber - 1]; break;
			case 6: cost = ulCosts[tattooNumber - 1]; break;
			case 7: cost = ulCosts[tattooNumber - 1]; break;
			case 8: cost = llCosts[tattooNumber - 1]; break;
			case 9: cost = llCosts[tattooNumber - 1]; break;
		}
		hideSelectors();
		ShowCost();
	}
	
	public void BuyTattoo() {
		// Passes the current and the reduced money, so HUDScript saves the new balance and counts
		// the display down.
		HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money - cost);
		// Left and right parts are stored separately even though they share a price table.
		switch (whatPos) {
			case 1: 
				mainSceneScript.bodyTatto = whatTattoo; 
				PlayerPrefs.SetInt("bodyTatto", mainSceneScript.bodyTatto);
				break;
			case 2: 
				mainSceneScript.upperLeftArmTatto = whatTattoo; 
				PlayerPrefs.SetInt("upperLeftArmTatto", mainSceneScript.upperLeftArmTatto);
				break;
			case 3: 
				mainSceneScript.upperRightArmTatto = whatTattoo; 
				PlayerPrefs.SetInt("upperRightArmTatto", mainSceneScript.upperRightArmTatto);
				break;
			case 4: 
				mainSceneScript.lowerLeftArmTatto = whatTattoo; 
				PlayerPrefs.SetInt("lowerLeftArmTatto", mainSceneScript.lowerLeftArmTatto);
				break;
			case 5: 
				mainSceneScript.lowerRightArmTatto = whatTattoo; 
				PlayerPrefs.SetInt("lowerRightArmTatto", mainSceneScript.lowerRightArmTatto);
				break;
			case 6: 
				mainSceneScript.upperLeftLegTatto = whatTattoo; 
				PlayerPrefs.SetInt("upperLeftLegTatto", mainSceneScript.upperLeftLegTatto);
				break;
			case 7: 
				mainSceneScript.upperRightLegTatto = whatTattoo; 
				PlayerPrefs.SetInt("upperRightLegTatto", mainSceneScript.upperRightLegTatto);
				break;
			case 8: 
				mainSceneScript.lowerLeftLegTatto = whatTattoo; 
				PlayerPrefs.SetInt("lowerLeftLegTatto", mainSceneScript.lowerLeftLegTatto);
				break;
			case 9: 
				mainSceneScript.lowerRightLegTatto = whatTattoo; 
				PlayerPrefs.SetInt("lowerRightLegTatto", mainSceneScript.lowerRightLegTatto);
				break;
		}
        // Redraws the character so the new design shows, then reapplies this scene's pose, closes
        // the panels and refreshes the price buttons.
        loadCharacter.LoadFullCharacter();
        setKarakterRotation();
		
		hideSelectors();
		setCosts();
		tattoo = string.Empty;
		X();
	}
	
	public void CancelTattoo() {
		
	}
	
	public void ShowCost() {
		txtSelectorTitle.text = string.Empty;
		txt_tattoo_cost.text = cost + "$";
		// Moves the selector frame to y 280, lower than the 370 used for the body-part list.
		imgSelector.transform.localPosition = new Vector2(-480, 280);
		imgCost.transform.localPosition = new Vector2(-30, 30);
	}
	
	void setKarakterRotation() {
		// Fixed pose for this scene; angles past ±360 wrap, so -372 is -12 degrees and -365 is -5
		// degrees.
		img_karakter.transform.rotation 	= Quaternion.Euler(0, 0, 358);
		img_karakter.transform.localScale = new Vector2(0.9f, 0.9f);
		img_karakter.transform.localPosition = new Vector2(-71, -100);
		
		img_ual.transform.rotation 	= Quaternion.Euler(0, 0, 330);
		img_lal.transform.rotation 	= Quaternion.Euler(0, 0, -62);
		
		img_uar.transform.rotation 	= Quaternion.Euler(0, 0, 355);
		img_lar.transform.rotation 	= Quaternion.Euler(0, 0, 223);
		
		img_ull.transform.rotation 	= Quaternion.Euler(0, 0, 280);
		img_lll.transform.rotation 	= Quaternion.Euler(0, 0, -372);
		
		img_ulr.transform.rotation 	= Quaternion.Euler(0, 0, 285);
		img_llr.transform.rotation 	= Quaternion.Euler(0, 0, -365);
	}
	
	/// <summary>
	/// Closes the purchase flow from any step: the bubbles come back, the panels are parked and the
	/// selector frame moves far below.
	/// </summary>
	public void X() {
		showBubbles();
		hideSelectors();
		imgSelector.transform.localPosition = new Vector2(465, -2000f);
	}
	
	public void Exit() {
		// Leaves only when all HUD counters have finished; a tap while money, XP or energy is
		// still counting does nothing.
		if (HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk) start_end.Ending("cityScene");
	}
	
	void showBubbles() {
		imgBubbles.transform.localPosition = new Vector2(-850f, -500f);
	}

	void hideBubbles() {
		imgBubbles.transform.localPosition = new Vector2(850, 800);
	}
	
	/// <summary>
	/// Both zoom methods use one clip: zoomIn plays it forward from the start at normal speed, and
	/// zoomOut plays it backward from the end at double speed.
	/// </summary>
	void zoomIn() {
		GetComponent<Animation>()["tattoo_zoomIn"].speed = 1;
		GetComponent<Animation>()["tattoo_zoomIn"].normalizedTime = 0;
		GetComponent<Animation>().Play("tattoo_zoomIn");
	}

	void zoomOut() {
		GetComponent<Animation>()["tattoo_zoomIn"].speed = -2;
		GetComponent<Animation>()["tattoo_zoomIn"].normalizedTime = 1;
		GetComponent<Animation>().Play("tattoo_zoomIn");
	}
	
	public void setSracSkin() {
		dialogScript.setSkin("srac");
	}

	public void setCsajSkin() {
		dialogScript.setSkin("csaj");
	}

	public void setFirstSkin() {
		dialogScript.setSkin("first");
	}
	
	public void flirt() {
		// Compared with >=, so exactly level 35 succeeds.
		if (mainSceneScript.characterLevel >= flirtLevel) {
			dialogScript.playFlirtSucsess();
		} else {
			dialogScript.playFlirtFailed();
		}
	}
	
	public void flirtFailed() {
		loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_failed", new Color(1f, 1f, 1f));
		img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
	}

	public void flirtSuccess() {
		// 2 marks that the first-success reward was already given, so later successes only show
		// the image and animation.
		if (mainSceneScript.isTattooFirstStart == 2) {
			loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1f, 1f, 1f));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
		} else {
			// First success: 2 is stored so the achievement and the 100 money are granted once.
			mainSceneScript.isTattooFirstStart = 2;
			PlayerPrefs.SetInt("isTattooFirstStart", mainSceneScript.isTattooFirstStart);
			loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1f, 1f, 1f));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
			citySceneScript.UnlockAchievementGoogle("ACHIEVEMENT_ID_TATTOO_FLIRT");
			HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + 100);
			
		}
		setCosts();
	}
}
