/*
 * Shows the end-of-training results panel. Start copies the inspector references into statics and
 * parks both panels off-screen at y 2000. Static TrainingEnd applies any nutrition bonus to the
 * rewards and uses up one nutrition charge. It then starts the HUD counters and fills in the
 * panel. Exit returns to the gym only after the HUD reports all three counters done.
 */
using UnityEngine;
using UnityEngine.UI;

public class trainingEndScript : MonoBehaviour {
	public Image img_trainingEnd_puplic;
	public Image img_levelUp_puplic;
	public Text txt_trainingEnergy_puplic;
	public Text txt_trainingXP_puplic;
	public Text txt_trainingMoney_puplic;

	/// <summary>
	/// TrainingEnd is static, so it reaches the panels through these fields; it must run after
	/// Start has set them.
	/// </summary>
	public static Image img_trainingEnd;
	public static Image img_levelUp;
	public static Text txt_trainingEnergy;
	public static Text txt_trainingXP;
	public static Text txt_trainingMoney;

	public static bool levelUp;

	void Start() {
		img_trainingEnd		= img_trainingEnd_puplic;
		img_trainingEnd.transform.localPosition	= new Vector2(0f, 2000f);
		img_levelUp			= img_levelUp_puplic;
		img_levelUp.transform.localPosition		= new Vector2(0f, 2000f);

		txt_trainingEnergy	= txt_trainingEnergy_puplic;
		txt_trainingXP		= txt_trainingXP_puplic;
		txt_trainingMoney	= txt_trainingMoney_puplic;
	}

	void Update() {
		if (levelUp) {
			img_levelUp.transform.localPosition = new Vector2(0f, 0f);
			// Clearing the flag means each request moves the panel only once.
			levelUp = false;
		}
	}

	public static void TrainingEnd(int energy, int xp, int money) {
		switch (mainSceneScript.nutrition) {
			case 1: case 4: xp *= 2; break;			//2X XP
			case 2: case 5: money *= 2; break;		//2X money
			// Integer division rounds down, so an energy of 15 becomes 7.
			case 3: case 6: energy /= 2; break;		//50% energy
		}
		if (mainSceneScript.nutrition > 0) {
			mainSceneScript.nutrition_quantity--;
			// When the last charge is used, for example quantity 1 becoming 0, nutrition is reset
			// so later trainings get no bonus.
			if (mainSceneScript.nutrition_quantity <= 0) mainSceneScript.nutrition = 0;
			PlayerPrefs.SetInt("nutrition", mainSceneScript.nutrition);
			PlayerPrefs.SetInt("nutrition_quantity", mainSceneScript.nutrition_quantity);
		}
		if (mainSceneScript.firstTraingGoogle == 1) {
			citySceneScript.UnlockAchievementGoogle("ACHIEVEMENT_ID_FIRST_TRAINING");
			mainSceneScript.firstTraingGoogle = 0;
			PlayerPrefs.SetInt("firstTraingGoogle", mainSceneScript.firstTraingGoogle);
		}

		// Each HUD counter goes from the current total to the total plus the adjusted reward.
		HUDScript.loadHUDDatasEnergy(mainSceneScript.energy, mainSceneScript.energy + energy);
		HUDScript.loadHUDDatasXP(mainSceneScript.xp, mainSceneScript.xp + xp);
		HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + money);

		txt_trainingEnergy.text	= energy + "% ENERGY";
		txt_trainingXP.text		= "+" + xp + " XP";
		txt_trainingMoney.text	= "+" + money + "$";
		img_trainingEnd.transform.localPosition = new Vector2(0f, 0f);
	}

	public void Exit() {
		if (HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk) start_end.Ending("gymmainScene");
	}
}
