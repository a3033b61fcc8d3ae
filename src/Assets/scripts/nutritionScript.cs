/*
 * Runs the nutrition shop screen: on start it loads the character, refreshes the price list, and
 * either plays the first-visit dialog or shows the bubbles. Buying goes through NutritionSelector,
 * then SelectNutrition, which stores the choice and its price and calls ShowCost. BuyNutrition
 * then charges the money, saves the item and its training count to PlayerPrefs, clears the choice
 * and closes the panel via X. Panels are shown and hidden only by moving them between fixed local
 * positions. A first flirt success grants an achievement and 100 money and records this by setting
 * isNutritionFirstStart to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class nutritionScript : MonoBehaviour {
	public Text txtSelectorTitle;	
	public Text txt_nutrition_cost;
	public Image imgSelector;
	public Image imgNutritios;
	public Image imgCost;
	public Image imgBubbles;
	public Image img_nutrition_szorzo;
    public Text txt_nutrition_szorzo;
	public Text txt_nutrition_szorzo2;

	public Image img_flirt_S_F;
	
	/// <summary>
	/// Selected nutrition number, 1 to 6; 0 means nothing is selected.
	/// </summary>
	private int nutrition;
	private int cost;
	
	private int flirtLevel = 25;	
	
	/// <summary>
	/// Parallel to nutritionEnabled; entry i is the price of nutrition number i+1, so number 3
	/// costs 20.
	/// </summary>
	private int[] nutritionCosts = {5,10,20,8,18,32};
	private int[] nutritionEnabled = {12,15,22,25,29,33};
	
	void Start () {		
		loadCharacter.LoadFullCharacter();
		
		nutrition = 0;
		cost = 0;
		
		setCosts();
		
		hideSelectors();
		
		//dialog
		if(mainSceneScript.isNutritionFirstStart == 1)			
		{
			dialogScript.playFirst("nutrition");//first dialog						
			// Writing 0 back and persisting it sends later visits down the bubbles branch instead
			// of repeating the first dialog.
			mainSceneScript.isNutritionFirstStart = 0;
  			PlayerPrefs.SetInt("isNutritionFirstStart",mainSceneScript.isNutritionFirstStart);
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
        // Hands both tables and the names of the cost text, button and cost image objects to
        // mainSceneScript.set; called again after a purchase and after flirtSuccess so the list
        // reflects the new state.
        mainSceneScript.set(nutritionCosts,nutritionEnabled,"txt_nutritioncost", "btn_nutrition","img_nutritioncost");
	}
	
	void hideSelectors(){
		// Moves both panels to y 1400, away from their shown positions (y 15 and 30), instead of
		// disabling them.
		imgCost.transform.localPosition = new Vector2(-30,1400);
		imgNutritios.transform.localPosition = new Vector2(-30,1400);
	}
	
	public void NutritionSelector(){//Celsator megjelenítése
		hideBubbles();
		hideSelectors();
		
		txtSelectorTitle.text = "SELECT NUTRITION";
		imgSelector.transform.localPosition = new Vector2(465,370);
		imgNutritios.transform.localPosition = new Vector2(-30,15);
	}
	public void SelectNutrition(int nutritionNumber){
		nutrition = nutritionNumber;
		// Numbers are 1-based, so the index is nutrition-1; a number outside 1 to 6 throws here.
		cost = nutritionCosts[nutrition-1];
		hideSelectors();
		ShowCost();
	}
	public void BuyNutrition()
	{				
		// Money is not assigned in this method; the old and new amounts go to
		// HUDScript.loadHUDDatasMoney.
		HUDScript.loadHUDDatasMoney(mainSceneScript.money,mainSceneScript.money - cost);
		
		mainSceneScript.nutrition = nutrition;
        PlayerPrefs.SetInt("nutrition", mainSceneScript.nutrition);

        // Items 1 to 3 last 3 trainings and items 4 to 6 last 8, matching the texts in ShowCost;
        // any other value leaves nutrition_quantity as it was.
        switch (nutrition)
		{
		case 1:
			mainSceneScript.nutrition_quantity = 3;//3-szor iderendez edzés 2-szoros XP
			break;
		case 2:
			mainSceneScript.nutrition_quantity = 3;//3-szor iderendez edzés 2-szoros XP
			break;
		case 3:
			mainSceneScript.nutrition_quantity = 3;
			break;
		case 4:
			mainSceneScript.nutrition_quantity = 8;
			break;
		case 5:
			mainSceneScript.nutrition_quantity = 8;
			break;
		case 6:
			mainSceneScript.nutrition_quantity = 8;
			break;
		}
		PlayerPrefs.SetInt("nutrition_quantity", mainSceneScript.nutrition_quantity);
		
		hideSelectors();
		setCosts();
		// Returns to the nothing-selected state before the panels close.
		nutrition = 0;
		cost = 0;
   		
		X();
	}
	
	public void ShowCost(){
        // Cases 1, 2, 4 and 5 show 2X, and cases 3 and 6 show 50%; the lower three cover 3
        // trainings and the upper three cover 8, each with its own HUD sprite.
        switch (nutrition)
        {
            case 1:
                txt_nutrition_szorzo.text = "2X";
                txt_nutrition_szorzo2.text = "FOR 3 TRAININGS";
                loadCharacter.imageChange("img_nutrition_szorzo", "gfx/HUD/hud1", new Color(1, 1, 1));
                break;
            case 2:
                txt_nutrition_szorzo.text = "2X";
                txt_nutrition_szorzo2.text = "FOR 3 TRAININGS";
                loadCharacter.imageChange("img_nutrition_szorzo", "gfx/HUD/hud3", new Color(1, 1, 1));
                break;
            case 3:
                txt_nutrition_szorzo.text = "50%";
                txt_nutrition_szorzo2.text = "FOR 3 TRAININGS";
                loadCharacter.imageChange("img_nutrition_szorzo", "gfx/HUD/hud2", new Color(1, 1, 1));
                break;
            case 4:
                txt_nutrition_szorzo.text = "2X";
                txt_nutrition_szorzo2.text = "FOR 8 TRAININGS";
                loadCharacter.imageChange("img_nutrition_szorzo", "gfx/HUD/hud1", new Color(1, 1, 1));
                break;
            case 5:
                txt_nutrition_szorzo.text = "2X";
                txt_nutrition_szorzo2.text = "FOR 8 TRAININGS";
                loadCharacter.imageChange("img_nutrition_szorzo", "gfx/HUD/hud3", new Color(1, 1, 1));
                break;
            case 6:
                txt_nutrition_szorzo.text = "50%";
                txt_nutrition_szorzo2.text = "FOR 8 TRAININGS";
                loadCharacter.imageChange("img_nutrition_szorzo", "gfx/HUD/hud2", new Color(1, 1, 1));
                break;
        }
			txtSelectorTitle.text = string.Empty;
			txt_nutrition_cost.text = cost+"$";
			// The selector frame sits at y 280 for the cost view and at y 370 for the item list.
			imgSelector.transform.localPosition = new Vector2(465,280);
			imgCost.transform.localPosition = new Vector2(-30,30);
	}
	
	public void X() {//Celsator eltüntetése
		showBubbles();
		
		hideSelectors();
		// Also parks the selector frame itself, which hideSelectors leaves in place.
		imgSelector.transform.localPosition = new Vector2(465,1400);
	}
	
	public void Exit(){
		// Leaves for cityScene only when HUDScript reports energy, money and XP all OK; otherwise
		// the press does nothing.
		if(HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk){
			start_end.Ending("cityScene");
		}
	}
	
	//bubbles
	void showBubbles(){
		// The shown and hidden positions mirror each other through the origin.
		imgBubbles.transform.localPosition = new Vector2(-850,-500);
	}
	void hideBubbles(){
		imgBubbles.transform.localPosition = new Vector2(850,500);
	}
	//bubbles end
	
	//zoom
	void zoomIn() {
		GetComponent<Animation>()["nutrition_zoomIn"].speed = 1;
		GetComponent<Animation>()["nutrition_zoomIn"].normalizedTime = 0;

		GetComponent<Animation>().Play("nutrition_zoomIn");
	}
	void zoomOut() {
		// Plays the same clip backwards from its end at double speed, so zooming out takes half as
		// long as zooming in.
		GetComponent<Animation>()["nutrition_zoomIn"].speed = -2;
		GetComponent<Animation>()["nutrition_zoomIn"].normalizedTime = 1;
		
		GetComponent<Animation>().Play("nutrition_zoomIn");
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
		// The failed sprite reuses the anim_success clip, so both outcomes animate the same way.
		img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
	}
	
	public void flirtSuccess(){
		// A value of 2 means the reward was already granted, so a repeat success only shows the
		// sprite and animation.
		if(mainSceneScript.isNutritionFirstStart == 2){
			loadCharacter.imageChange("img_flirt_S_F","gfx/flirt_success",new Color(1,1,1));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
		}else{
			// Setting and saving 2 before the reward limits the achievement and the 100 money
			// bonus to one grant; startingScript also reads 2 to show chick2.
			mainSceneScript.isNutritionFirstStart = 2;
			PlayerPrefs.SetInt("isNutritionFirstStart",mainSceneScript.isNutritionFirstStart);

			loadCharacter.imageChange("img_flirt_S_F","gfx/flirt_success",new Color(1,1,1));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
			
			citySceneScript.UnlockAchievementGoogle("YOUR_NUTRITION_ACHIEVEMENT_ID");
			HUDScript.loadHUDDatasMoney(mainSceneScript.money,mainSceneScript.money + 100);
		}
		// Refreshes the price list after either branch.
		setCosts();
	}
	//flirt end
}
