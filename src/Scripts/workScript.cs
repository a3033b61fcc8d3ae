/*
 * Runs the office scene, where the player starts a timed shift and the scene then returns to the
 * city. work picks pay and duration from the button's value, stores the finish time, the pay and a
 * working flag in mainSceneScript and PlayerPrefs, and schedules a notification for when the shift
 * ends. Flirting mirrors the tattoo shop, with a level 45 threshold, its own isWorkFirstStart flag
 * and a one-time 100 money reward.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class workScript : MonoBehaviour {
	public Image imgBubbles;
	public Image img_workselector;
	public DialogController dialog;
	public DialogController dialog_flirt_success;
	public DialogController dialog_flirt;
	public Image img_flirt_S_F;
	/// <summary>
	/// Minimum characterLevel for flirt to succeed; compared with &gt;=.
	/// </summary>
	int flirtLevel = 45;
	
	public ELANNotification notification;
	
	void Start() {
		GetComponent<Animation>().Play("office_test");
		hideBubbles();
		if (mainSceneScript.isWorkFirstStart == 1) {
			dialogScript.playFirst("work");
			mainSceneScript.isWorkFirstStart = 0;
			PlayerPrefs.SetInt("isWorkFirstStart", mainSceneScript.isWorkFirstStart);
		}
		else showBubbles();
        AirScript.startAirBannerAdBottom();
    }

	void Update() {}
	
	public void work(int hours) {
		// Starts at now so each case can add its duration; an unlisted value leaves the finish
		// time at now, the pay at 0 and no delay.
		mainSceneScript.timeRemaining = DateTime.Now;
		mainSceneScript.workingMoneyPlus = 0;
		int seconds = 0;
		switch (hours) {
			case 8:
				mainSceneScript.workingMoneyPlus = 500;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddHours(8);
				seconds = 28800;
				break;
			case 4:
				mainSceneScript.workingMoneyPlus = 200;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddHours(4);
				seconds = 14400;
				break;
			case 2:
				mainSceneScript.workingMoneyPlus = 80;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddHours(2);
				seconds = 7200;
				break;
			case 1:
				mainSceneScript.workingMoneyPlus = 35;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddHours(1);
				seconds = 3600;
				break;
			// 30 means thirty minutes: 0.5 hours and 1800 seconds, paying 15.
			case 30:
				mainSceneScript.workingMoneyPlus = 15;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddHours(0.5);
				seconds = 1800;
				break;
		}
		// ToBinary keeps the DateTime as a long, so it survives as a string and can be rebuilt
		// with DateTime.FromBinary.
		PlayerPrefs.SetString("timeRemaining", mainSceneScript.timeRemaining.ToBinary().ToString());
		mainSceneScript.isWorking = 1;
		PlayerPrefs.SetInt("isWorking", mainSceneScript.isWorking);
		PlayerPrefs.SetInt("workingMoneyPlus", mainSceneScript.workingMoneyPlus);
		
		notification.title = "You can training again!!!";
		notification.message = "You sleep X hours...";
		notification.repetition = 0;
		// The delay matches the shift length, so 8 hours gives 28800 seconds and the notification
		// fires when the shift ends.
		notification.delay = seconds;
		notification.send();
		
		// The ID is saved so it outlives this scene.
		mainSceneScript.notificationID = notification.ID;
		PlayerPrefs.SetInt("notificationID", mainSceneScript.notificationID);

		start_end.Ending("cityScene");
	}
	
	public void playIn() {
		hideBubbles();
		img_workselector.transform.localPosition = new Vector2(450f, 370f);
	}
	
	public void clickX() {
		showBubbles();
		img_workselector.transform.localPosition = new Vector2(-2000f, 370f);
	}
	
	public void exitClick() {
		// Only leaves once every HUD counter has finished.
		if (HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk) start_end.Ending("cityScene");
	}

	void showBubbles() {
		imgBubbles.transform.localPosition = new Vector2(-850f, -500f);
	}

	void hideBubbles() {
		imgBubbles.transform.localPosition = new Vector2(850, 800);
	}

	/// <summary>
	/// Plays the office_zoom clip forward from the start; zoomOut plays it backward from the end at
	/// double speed.
	/// </summary>
	void zoomIn() {
		GetComponent<Animation>()["office_zoom"].speed = 1;
		GetComponent<Animation>()["office_zoom"].normalizedTime = 0;
		GetComponent<Animation>().Play("office_zoom");
	}

	void zoomOut() {
		GetComponent<Animation>()["office_zoom"].speed = -2;
		GetComponent<Animation>()["office_zoom"].normalizedTime = 1;
		GetComponent<Animation>().Play("office_zoom");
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
		// 2 means the first-success reward was already given.
		if (mainSceneScript.isWorkFirstStart == 2) {
			loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1f, 1f, 1f));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
		} else {
			// First success: 2 is stored, the achievement is unlocked and 100 money is added once.
			mainSceneScript.isWorkFirstStart = 2;
			PlayerPrefs.SetInt("isWorkFirstStart", mainSceneScript.isWorkFirstStart);
			loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1f, 1f, 1f));
			img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
			citySceneScript.UnlockAchievementGoogle("ACHIEVEMENT_ID_WORK_FLIRT");
			HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + 100);
		}
	}
}
