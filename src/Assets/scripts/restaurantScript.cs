/*
 * Runs the restaurant screen, where money is spent on food that raises energy. On start it loads
 * the character, refreshes the price list, poses the character with setKarakterRotation, and
 * either plays the first-visit dialog or shows the bubbles. foodSelector shows the list, and
 * SelectFood stores the 1-based choice and its price and calls ShowCost, which derives the energy
 * gain. BuyFood charges money, adds energy through HUDScript, reloads the character and closes the
 * panel via X. As on the nutrition screen, a first flirt success sets isRestaurantFirstStart to 2
 * and grants an achievement and 100 money.
 */
using UnityEngine;
using UnityEngine.UI;

public class restaurantScript : MonoBehaviour {
	public Text txtSelectorTitle;
	public Image imgSelector;
	public Image imgfoods;
	public Image imgCost;
	public Image imgBubbles;
	
	public Text txt_restaurant_cost;		
	public Text txt_restaurant_cost_label;

	public Image img_flirt_S_F;
	
	private int food;
	/// <summary>
	/// Energy percentage the chosen food adds; it is set only by ShowCost.
	/// </summary>
	private int energyplus;
	private int cost;
	
	public Image img_karakter;
	public Image img_lar;
	public Image img_ull;
	public Image img_lll;
	public Image img_ulr;
	public Image img_llr;

	/// <summary>
	/// Lower than the nutrition screen's 25, so flirting here succeeds from characterLevel 8.
	/// </summary>
	private int flirtLevel = 8;
	
	
	/// <summary>
	/// Indexed by food-1 and paired with restaurantEnabled for mainSceneScript.set.
	/// </summary>
	private int[] restaurantCosts = {6,10,15,20,25,30};	
	private int[] restaurantEnabled = {1,1,4,11,13,19};
	
	void Start () {		
		loadCharacter.LoadFullCharacter();
		
		food = 0;
		cost = 0;
		energyplus = 0;
		
		setCosts();
		setKarakterRotation();
		
		hideSelectors();
		
		//dialog
		if(mainSceneScript.isRestaurantFirstStart == 1)			
		{
			dialogScript.playFirst("restaurant");//first dialog						
			mainSceneScript.isRestaurantFirstStart = 0;
			// Persisting 0 stops the first dialog from playing on later visits.
			PlayerPrefs.SetInt("isRestaurantFirstStart",mainSceneScript.isRestaurantFirstStart);
   		}
		else
		{			
			showBubbles();
		}

        AirScript.startAirBannerAdBottom();
    }
	
	void Update () {
	}
	
	void setCosts() {
        mainSceneScript.set(restaurantCosts, restaurantEnabled, "txt_restaurantcost", "btn_restaurant", "img_restaurantcost");
	}
	
	void hideSelectors(){
		// Parks both panels at x 2000, y 1400 instead of disabling them.
		imgCost.transform.localPosition = new Vector2(2000,1400);
		imgfoods.transform.localPosition = new Vector2(2000,1400);
	}
	
	public void foodSelector(){//Celsator megjelenítése
		hideBubbles();
		hideSelectors();
		
		txtSelectorTitle.text = "SELECT FOOD";
		imgSelector.transform.localPosition = new Vector2(-450,370);
		imgfoods.transform.localPosition = new Vector2(-30,15);
	}
	public void SelectFood(int foodNumber){
		food = foodNumber;
		// For example, SelectFood(3) gives cost 15, and ShowCost then gives +18% energy; numbers
		// outside 1 to 6 throw here.
		cost = restaurantCosts[food-1];
		hideSelectors();
		ShowCost();
	}
	public void BuyFood()
	{				
		HUDScript.loadHUDDatasMoney(mainSceneScript.money,mainSceneScript.money - cost);
		// energyplus comes from ShowCost, so BuyFood relies on SelectFood having run first.
		HUDScript.loadHUDDatasEnergy(mainSceneScript.energy,mainSceneScript.energy + energyplus);
		loadCharacter.LoadFullCharacter();
		
		hideSelectors();
		food = 0;
		cost = 0;
		energyplus = 0;
		setCosts();

		X();
	}
	
	public void CancelTattoo()
	{
	}
	public void ShowCost(){//Celsator megjelenítése
		txtSelectorTitle.text = string.Empty;
		txt_restaurant_cost.text = cost+"$";
		imgSelector.transform.localPosition = new Vector2(-450,370);
		imgCost.transform.localPosition = new Vector2(-30,15);

		// The energy gain for food numbers 1 to 6 rises 5, 10, 18, 25, 29, 30.
		switch (food)
		{
		case 1:
			energyplus = 5;
			break;
		case 2:
			energyplus = 10;
			break;
		case 3:
			energyplus = 18;
			break;
		case 4:
			energyplus = 25;
			break;
		case 5:
			energyplus = 29;
			break;
		case 6:
			energyplus = 30;
			break;
		default:
			energyplus = 40;
			break;
		}
		// For food 3 the label reads +18% ENERGY.
		txt_restaurant_cost_label.text = "+" + energyplus + "% ENERGY";
	}
	public void X() {//Celsator eltüntetése
		showBubbles();
		hideSelectors();
		imgSelector.transform.localPosition = new Vector2(465,1400);
	}

	void setKarakterRotation(){
		// Flips the character horizontally through the negative x scale, tilts it to 358 degrees
		// and moves it to a fixed spot; the five part images below get fixed z angles.
		img_karakter.transform.rotation = Quaternion.Euler(0,0,358);
		img_karakter.transform.localScale = new Vector2(-0.8f,0.8f);
		img_karakter.transform.localPosition = new Vector2(229,-31);

		img_lar.transform.rotation = Quaternion.Euler(0,0,308);
		img_ull.transform.rotation = Quaternion.Euler(0,0,280);
		img_lll.transform.rotation = Quaternion.Euler(0,0,-372);
		img_ulr.transform.rotation = Quaternion.Euler(0,0,304);
		img_llr.transform.rotation = Quaternion.Euler(0,0,-365);
	}
	
	public void Exit(){
		// Same exit rule as the nutrition screen: the scene changes only when all three HUD flags
		// are true.
		if(HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk){
			start_end.Ending("cityScene");
		}
	}
	
	//bubbles
	void showBubbles(){
		imgBubbles.transform.localPosition = new Vector2(-850,-500);
	}
	void hideBubbles(){
		imgBubbles.transform.localPosition = new Vector2(850,500);
	}
	//bubbles end
	
	//zoom
	void zoomIn() {
		GetComponent<Animation>()["restaurant_zoomIn"].speed = 1;
		GetComponent<Animation>()["restaurant_zoomIn"].normalizedTime = 0;
		
		GetComponent<Animation>().Play("restaurant_zoomIn");
	}
	void zoomOut() {
		// Reverse playback from the clip end at double speed.
		GetComponent<Animation>()["restaurant_zoomIn"].speed = -2;
		GetComponent<Animation>()["restaurant_zoomIn"].normalizedTime = 1;
		
		GetComponent<Animation>().Play("restaurant_zoomIn");
	}
	//zoom end
	
	public void setSracSkin() {
		dialogScript.setSkin("srac");
	}
	
	public void setCsajSkin() {
		dialogScript.setSkin("csaj");
	}
	
	public void setFirstSkin() {
		dialogScript.setSkin("first");
	}
	
	
	//flirt
	public void flirt(){
		if(mainSceneScript.characterLevel >= flirtLevel){
			dialogScript.playFlirtSucsess();
		} else{
			dialogScript.playFlirtFailed();
		}
	}
	
	public void flirtFailed(){
		loadCharacter.imageChange("img_flirt_S_F","gfx/flirt_failed",new Color(1,1,1));
		img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
	}
	
	public void flirtSuccess(){
		// A value of 2 means the first-success reward is already granted.
		if(mainSceneScript.isRestaurantFirstStart == 2){
			loadCharacter.imageChange("img_flirt_S_F","gfx/flirt_success",new Color(1,1,1));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
		}else{
			// Setting and saving 2 before the reward limits it to one grant; startingScript reads
			// it to show chick4.
			mainSceneScript.isRestaurantFirstStart = 2;
			PlayerPrefs.SetInt("isRestaurantFirstStart",mainSceneScript.isRestaurantFirstStart);
			
			loadCharacter.imageChange("img_flirt_S_F","gfx/flirt_success",new Color(1,1,1));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
			
			citySceneScript.UnlockAchievementGoogle("YOUR_RESTAURANT_ACHIEVEMENT_ID");
			HUDScript.loadHUDDatasMoney(mainSceneScript.money,mainSceneScript.money + 100);
		}
		setCosts();
	}
	//flirt end
}
