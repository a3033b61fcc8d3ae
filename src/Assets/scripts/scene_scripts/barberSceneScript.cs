/*
 * Runs the barber shop scene, where the player previews and buys a new hair or facial hair style
 * and color. Start saves the current look from mainSceneScript into the eredeti fields. The
 * expected flow is SelectorIn, then ShowColors, SelectColor, okColor/ShowCost and finally Buy.
 * Each step writes into mainSceneScript and reloads the character for a live preview. SelectorOut
 * writes the saved look back, so only a purchase, which updates that saved look first, survives.
 * Panels are shown or hidden by moving their localPosition between bentX and kintX.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class barberSceneScript : MonoBehaviour {
	public Text selector_text,txt_cost,txt_cost_title;
	public Image imgBubbles,imgHairs,imgFacialHairs,imgColors,imgCost;
	public Image img_flirt_S_F;
	
	/// <summary>
	/// 1 selects hair and 2 selects facial hair; SelectorIn sets it and ShowColors, SelectColor,
	/// ShowCost and Buy branch on it.
	/// </summary>
	private int whatHairType;
	private int whatHair,hairColor;
	/// <summary>
	/// The look to fall back to, taken in Start and refreshed only by the save methods after a
	/// purchase.
	/// </summary>
	private int eredetiHair,eredetiHairColor,eredetiFacialHair,eredetiFacialHairColor,eredetiEyeBrowColor;
	private int hairCost;
	private int flirtLevel = 17;
	/// <summary>
	/// Hidden panels are moved to x = kintX and shown ones to x = bentX; y stays at 30 except in
	/// the selector layout.
	/// </summary>
	private int kintX = -1600;
	private int bentX = -30;
	/// <summary>
	/// Parallel to hairEnabled, ten entries each, indexed by style number minus one: style 3 costs
	/// hairCosts[2] = 5.
	/// </summary>
	private int[] hairCosts = new int[] {2, 4, 5, 8, 10, 10, 12, 12, 15, 20};
	private int[] hairEnabled = new int[] {1,1,1,5,8,16,19,23,27,32};
	/// <summary>
	/// Six facial hair styles; same indexing as hairCosts, paired with facialhairEnabled for
	/// mainSceneScript.set.
	/// </summary>
	private int[] facialhairCosts = new int[] {2, 5, 7 ,6, 8, 10};
	private int[] facialhairEnabled = new int[] {1,3,10,14,26,39};

	void Start () {
		selector_text.text = string.Empty;
		GetComponent<Animation>().Play("barber_start");
		eredetiHair = mainSceneScript.hair;
		eredetiHairColor = mainSceneScript.hairColor;
		eredetiFacialHair = mainSceneScript.facialHair;
		eredetiFacialHairColor = mainSceneScript.facialHairColor;
		eredetiEyeBrowColor = mainSceneScript.eyeBrowColor;
		// The look is snapshotted before the costs are set and the character drawn, so the
		// snapshot matches what is first shown.
		setCosts();
		loadCharacter.LoadFullCharacter();
		// The intro dialog plays only while the flag is 1, and the flag is persisted as 0 at once.
		// Any other value, including the 2 set by flirtSuccess, shows the bubbles instead.
		if(mainSceneScript.isBarberFirstStart == 1){
			dialogScript.playFirst("barber");
			mainSceneScript.isBarberFirstStart = 0;
			PlayerPrefs.SetInt("isBarberFirstStart",mainSceneScript.isBarberFirstStart);
		}else{
			showBubbles();
		}
		AirScript.startAirBannerAdBottom();
	}
	void Update () {
	}
	
	private void setCosts(){
		mainSceneScript.set(hairCosts, hairEnabled, "txt_haircost", "btn_hair", "img_haircost");
		mainSceneScript.set(facialhairCosts, facialhairEnabled, "txt_facialhaircost", "btn_facialhair", "img_facialhaircost");
	}
	
	/// <summary>
	/// A hair value of 1 opens the hair list; any other value is treated as facial hair.
	/// </summary>
	public void SelectorIn(int hair){
		GetComponent<Animation>().Play("selectorin");
		whatHairType = hair;
		if(whatHairType == 1){
			selector_text.text = "HAIRS";
			imgHairs.transform.localPosition = new Vector2(bentX,30);
			imgFacialHairs.transform.localPosition = new Vector2(kintX,-50);
		}else{
			selector_text.text = "FACIAL HAIRS";
			imgFacialHairs.transform.localPosition = new Vector2(bentX,30);
			imgHairs.transform.localPosition = new Vector2(kintX,-50);
		}
		hideBubbles();
	}
	
	/// <summary>
	/// Writes back all five saved look values, so an unbought preview is undone. After Buy the
	/// saved values already hold the purchase, so it is kept.
	/// </summary>
	public void SelectorOut(){
		mainSceneScript.hair = eredetiHair;
		mainSceneScript.hairColor = eredetiHairColor;
		mainSceneScript.facialHair = eredetiFacialHair;
		mainSceneScript.facialHairColor = eredetiFacialHairColor;
		mainSceneScript.eyeBrowColor = eredetiEyeBrowColor;
		loadCharacter.LoadFullCharacter();
		hideSelectors();
		showBubbles();
		GetComponent<Animation>().Play("selectorout");
	}
	
	/// <summary>
	/// Returns from the color panel to the style list of the current type, without the selector
	/// animation or the bubbles.
	/// </summary>
	public void BackHair(){
		hideSelectors();
		if(whatHairType == 1){
			selector_text.text = "HAIRS";
			imgHairs.transform.localPosition = new Vector2(bentX,30);
			imgFacialHairs.transform.localPosition = new Vector2(kintX,-50);
		}else{
			selector_text.text = "FACIAL HAIRS";
			imgFacialHairs.transform.localPosition = new Vector2(bentX,30);
			imgHairs.transform.localPosition = new Vector2(kintX,-50);
		}
	}
	
	public void BackColor(){
		ShowColors(whatHair);
	}
	
	/// <summary>
	/// Stores the chosen style for ShowCost and BackColor and applies it to the matching slot so
	/// the preview shows it.
	/// </summary>
	public void ShowColors(int hairNumber){
		whatHair = hairNumber;
		switch(whatHairType){
			case 1:
				mainSceneScript.hair =  whatHair;
				break;
			case 2:
				mainSceneScript.facialHair =  whatHair;
				break;
		}
		hideSelectors();
		selector_text.text = "SELECT COLOR";
		imgColors.transform.localPosition = new Vector2(bentX,30);
		loadCharacter.LoadFullCharacter();
	}
	
	public void SelectColor(int colorNumber){
		hairColor = colorNumber;
		// A hair color also sets the eyebrow color, keeping them matched; facial hair color leaves
		// the eyebrows alone.
		switch(whatHairType){
			case 1:
				mainSceneScript.hairColor = hairColor;
				mainSceneScript.eyeBrowColor = hairColor;
				break;
			case 2:
				mainSceneScript.facialHairColor =  hairColor;
				break;
		}
		loadCharacter.LoadFullCharacter();
	}
	
	public void okColor(){
		ShowCost();
	}
	
	/// <summary>
	/// Style numbers start at 1, so whatHair must lie between 1 and the cost array's length or the
	/// lookup throws IndexOutOfRangeException. For a whatHairType other than 1 or 2, hairCost keeps
	/// its previous value.
	/// </summary>
	public void ShowCost(){
		hideSelectors();
		switch(whatHairType){
			case 1:
				hairCost = hairCosts[whatHair-1];
				txt_cost.text = hairCost.ToString() + "$";
				txt_cost_title.text = "HAIR COST";
				break;
			case 2:
				hairCost = facialhairCosts[whatHair-1];
				txt_cost.text = hairCost.ToString() + "$";
				txt_cost_title.text = "FACIAL HAIR COST";
				break;
		}
		imgCost.transform.localPosition = new Vector2(bentX,30);
	}
	
	/// <summary>
	/// Hides the color, both style and the cost panels, but not the bubbles.
	/// </summary>
	public void hideSelectors(){
		imgColors.transform.localPosition = new Vector2(kintX,30);
		imgHairs.transform.localPosition = new Vector2(kintX,30);
		imgFacialHairs.transform.localPosition = new Vector2(kintX,30);
		imgCost.transform.localPosition = new Vector2(kintX,30);
	}
	
	public void Buy(){
		// Passes the current money and the money minus hairCost to the HUD, e.g. 50 and 40 for a
		// 10$ style.
		HUDScript.loadHUDDatasMoney(mainSceneScript.money,mainSceneScript.money - hairCost);
		switch(whatHairType){
			case 1:
				saveHairBarber();
				break;
			case 2:
				saveFacialHairBarber();
				break;
		}		
		// Called after the save so the cost and button display reflects the new money.
		setCosts();
	}
	
	/// <summary>
	/// The snapshot is updated before SelectorOut so its restore writes the bought values back
	/// rather than the old ones.
	/// </summary>
	public void saveHairBarber(){
		eredetiHair = mainSceneScript.hair;
		eredetiHairColor = mainSceneScript.hairColor;
		eredetiEyeBrowColor = mainSceneScript.eyeBrowColor;
		PlayerPrefs.SetInt("hair", mainSceneScript.hair);
		PlayerPrefs.SetInt("hairColor", mainSceneScript.hairColor);
		PlayerPrefs.SetInt("eyeBrowColor", mainSceneScript.eyeBrowColor);
		SelectorOut();
	}
	
	public void saveFacialHairBarber(){
		eredetiFacialHair = mainSceneScript.facialHair;
		eredetiFacialHairColor = mainSceneScript.facialHairColor;
		PlayerPrefs.SetInt("facialHair", mainSceneScript.facialHair);
		PlayerPrefs.SetInt("facialHairColor", mainSceneScript.facialHairColor);
		SelectorOut();
	}
	
	public void exitClick(){
		// Leaving is allowed only when all three HUD flags are true.
		if(HUDScript.isEnergyOk==true && HUDScript.isMoneyOk==true && HUDScript.isXPOk==true){
			start_end.Ending("cityScene");
		}
	}
	
	private void showBubbles(){
		imgBubbles.transform.localPosition = new Vector2(230,-280);
	}
	
	private void hideBubbles(){
		imgBubbles.transform.localPosition = new Vector2(230,800);
	}
	
	private void zoomIn(){
		GetComponent<Animation>()["barber_zoomIn"].speed = 1f;
		GetComponent<Animation>()["barber_zoomIn"].normalizedTime = 0;
		GetComponent<Animation>().Play("barber_zoomIn");
	}
	
	/// <summary>
	/// Plays the zoom-in clip backwards from its end at double speed to zoom out.
	/// </summary>
	private void zoomOut(){
		GetComponent<Animation>()["barber_zoomIn"].speed = -2;
		GetComponent<Animation>()["barber_zoomIn"].normalizedTime = 1;
		GetComponent<Animation>().Play("barber_zoomIn");
	}
	
	public void setSracSkin(){
		dialogScript.setSkin("srac");
	}
	
	public void setCsajSkin(){
		dialogScript.setSkin("csaj");
	}
	
	public void setFirstSkin(){
		dialogScript.setSkin("first");
	}
	
	public void flirt(){
		// Succeeds once characterLevel reaches flirtLevel (17).
		if(mainSceneScript.characterLevel >= flirtLevel){
			dialogScript.playFlirtSucsess();
		}else{
			dialogScript.playFlirtFailed();
		}
	}
	
	public void flirtFailed(){
		loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_failed", new Color(1,1,1));
		img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
	}
	
	public void flirtSuccess(){
		// A value of 2 means the reward was already given, so only the success image plays.
		if(mainSceneScript.isBarberFirstStart == 2){
			loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1,1,1));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
		}else{
			// On the first success the flag is persisted as 2, the achievement is unlocked and 100
			// money is added through the HUD.
			mainSceneScript.isBarberFirstStart = 2;
			PlayerPrefs.SetInt("isBarberFirstStart",mainSceneScript.isBarberFirstStart);
			loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1,1,1));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
			citySceneScript.UnlockAchievementGoogle("ACHIEVEMENT_ID_PLACEHOLDER");
			HUDScript.loadHUDDatasMoney(mainSceneScript.money,mainSceneScript.money + 100);
		}
		// Refreshes the cost display, since money may have changed.
		setCosts();
	}
	
}
