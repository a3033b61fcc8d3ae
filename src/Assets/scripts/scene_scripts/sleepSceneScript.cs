/*
 * Runs the sleep scene. playIn and playOut swap the bubbles with the duration selector. sleep
 * stores the wake-up time and energy bonus in mainSceneScript and PlayerPrefs, marks the player as
 * sleeping, schedules a matching notification and returns to the city scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class sleepSceneScript : MonoBehaviour {
	public Image imgBubbles,imgSleepSelector;
	public static Button btnFlirt = null;
	public ELANNotification notification;

	void Start () {
		AirScript.startAirBannerAdBottom();
	}
	
	void Update () {
	}
	
	public void playIn(){
		imgBubbles.transform.localPosition = new Vector2(0,-1000);
		imgSleepSelector.transform.localPosition = new Vector2(400,350);
	}
	
	public void playOut(){
		imgBubbles.transform.localPosition = new Vector2(0,150);
		imgSleepSelector.transform.localPosition = new Vector2(-1500,0);
	}
	
	/// <summary>
	/// Maps the chosen option to an energy bonus, a wait and a notification delay in seconds equal
	/// to the wait times 60. For example, 8 gives +100 energy and 60 minutes, so 3600 s. An
	/// unlisted value leaves the bonus at 0, the wake time at now and the delay at 0.
	/// </summary>
	public void sleep(int hours){
		mainSceneScript.timeRemaining = DateTime.Now;
		mainSceneScript.sleepingEnergyPlus = 0;
		int notifyDelay = 0;
		switch(hours){
			case 8:
				mainSceneScript.sleepingEnergyPlus = 100;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddMinutes(60);
				notifyDelay = 3600;
				break;
			case 4:
				mainSceneScript.sleepingEnergyPlus = 60;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddMinutes(45);
				notifyDelay = 2700;
				break;
			case 2:
				mainSceneScript.sleepingEnergyPlus = 40;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddMinutes(30);
				notifyDelay = 1800;
				break;
			case 1:
				mainSceneScript.sleepingEnergyPlus = 30;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddMinutes(20);
				notifyDelay = 1200;
				break;
			case 30:
				mainSceneScript.sleepingEnergyPlus = 20;
				mainSceneScript.timeRemaining = mainSceneScript.timeRemaining.AddMinutes(10);
				notifyDelay = 600;
				break;
		}
		// Saved as the string of DateTime.ToBinary, the same form characterCreatorScript uses.
		PlayerPrefs.SetString("timeRemaining",mainSceneScript.timeRemaining.ToBinary().ToString());
		mainSceneScript.isSleeping = 1;
		PlayerPrefs.SetInt("isSleeping",mainSceneScript.isSleeping);
		PlayerPrefs.SetInt("sleepingEnergyPlus",mainSceneScript.sleepingEnergyPlus);
		
		//#### NOTIFY ####
		notification.title = "ENERGY UP!";
		notification.message = "Train again!";
		notification.repetition = 0;
		notification.delay = notifyDelay;
		notification.send();
		// The notification's ID is stored in mainSceneScript and PlayerPrefs.
		mainSceneScript.notificationID = notification.ID;
		PlayerPrefs.SetInt("notificationID",mainSceneScript.notificationID);
		Debug.Log("NOTIFICATION_ID:"+(notification.ID));
		start_end.Ending("cityScene");
	}
	
	public void exitClick(){
		start_end.Ending("cityScene");
	}
}
