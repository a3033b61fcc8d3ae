/*
 * Shows the start screen for about 20 seconds, then goes to the character creator if isCreated is
 * 0 or to the city otherwise. On start it hides each chick image whose scene's first-start flag is
 * not 2, and it sets up the AirScript banners and Unity Ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class startingScript : MonoBehaviour {
	private float time;
	public Image chick1;
	public Image chick2;
	public Image chick3;
	public Image chick4;
	public Image chick5;
	public Image chick6;
	public Image chick7;
	public Image chick7_hand;

	// Use this for initialization
	void Start () {
		loadCharacter.LoadFullCharacter();

		//ha meg nem kezdődött el az edzésen, akkor halványodnak ki
		if(mainSceneScript.isBarberFirstStart != 2){
			// Alpha 0 hides the image; for chick2 and chick4, the 2 comes from the first flirt
			// success on the nutrition and restaurant screens.
			chick1.color = new Color(1,1,1,0);
		}
		
			if(mainSceneScript.isNutritionFirstStart != 2){
				chick2.color = new Color(1,1,1,0);
			}

			if(mainSceneScript.isDressFirstStart != 2){
				chick3.color = new Color(1,1,1,0);
			}

			if(mainSceneScript.isRestaurantFirstStart != 2){
				chick4.color = new Color(1,1,1,0);
			}
		
		
			if(mainSceneScript.isReceptionFirstStart != 2){
				chick5.color = new Color(1,1,1,0);
			}
		
			if(mainSceneScript.isTattooFirstStart != 2){
				chick6.color = new Color(1,1,1,0);
			}
		
			if(mainSceneScript.isWorkFirstStart != 2){
				chick7.color = new Color(1,1,1,0);
				chick7_hand.color = new Color(1,1,1,0);
			}
		
        AirScript.setConfig("YOUR_AIRPUSH_APP_ID", "YOUR_AIRPUSH_API_KEY", "0", "EnableSDK", "Yes");
        AirScript.startAirBanner360Ad();

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }
	
	// Update is called once per frame
	void Update () {
		// time accumulates frame time until it passes 20 seconds, and then isCreated picks the
		// scene.
		if(time <= 20){
			time += Time.deltaTime;			
		} else{			
			if(mainSceneScript.isCreated == 0){
				Application.LoadLevel("characterCreatorScene");
			} else{
				Application.LoadLevel("cityScene");
			}
		}
	}

	public void startClick(){
	}
}
