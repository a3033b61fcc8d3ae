/*
 * Runs the city hub screen, from which the player starts work or sleep timers and travels to the
 * other scenes. Start restores work and sleep state from PlayerPrefs into the static fields of
 * mainSceneScript, and on a first launch it opens the tutorial. It also replays any pending city
 * dialog and starts ads and Google Play sign-in. Update runs every frame and counts down the
 * free-gift deadline and any active work or sleep deadline, turning an elapsed one into a reward
 * panel. Panels are hidden and shown by moving them to far-off or visible local positions, and
 * most buttons act only while no work, sleep or dialog is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class citySceneScript : MonoBehaviour {
	/// <summary>
	/// Seconds that must build up in waitTimer before the working-text typewriter adds one more
	/// character.
	/// </summary>
	private const float WAIT_TIME = 0.1f;

	public Image XX;
	public Text text_timeRemaining;
	public Text text_working;
	public Text txtCancel;
	public Image imgInfo;
	public Image imgSleep;
	public Image imgWork;
	public Image img_reward;
	public Image img_tutorial;
	public Image img_firstStart;
	public Text txt_firstStart;
	public Text txt_firstStart2;
	public Image img_settings;
	public GameObject go;
	public Button btn_sound;
	public Button btn_ads;
	public Image img_flirt_S_F;
	public Text txt_freeGift_time;
	public Image img_freeGift;
	public Text txt_freeGift;
	public Button btn_settings;
	
	/// <summary>
	/// Text revealed one character at a time under the work timer while work is active, then
	/// restarted from empty.
	/// </summary>
	private string wholeText = "im big im big im big im big im big im big im big im big im big im big im big im big";
	private string typewriterText = string.Empty;
	private float waitTimer;
	private int currentIndex;
	/// <summary>
	/// Current tutorial page, from 1 to 12, advanced by firstStartNext.
	/// </summary>
	private int tutorialStep = 1;
	/// <summary>
	/// True while a dialog or the tutorial is open; it blocks navigation, settings and the ad
	/// button.
	/// </summary>
	private bool isDialog;
	/// <summary>
	/// True once the ad button has been moved into view, so adButtonShow moves it only once until
	/// showUnityAds clears it.
	/// </summary>
	private bool isAdsShow;

	private DateTime currentTime;
	private TimeSpan ts;

	public ELANNotification notification;

	/// <summary>
	/// True while the free-gift panel is showing, which pauses the free-gift countdown in Update.
	/// </summary>
	private bool freeGiftShow;
	/// <summary>
	/// True after the settings animation has been played forward, so the next show_settings call
	/// plays it backward.
	/// </summary>
	private bool settingsKint;

	public void show360ad(){
		AirScript.startAirBanner360Ad ();
	}

	/// <summary>
	/// Static copy of XX so static code can reach it; it stays null until Start of an instance has
	/// run.
	/// </summary>
	public static Image XX2 =  null;

	private int AdMoney;
	private int rndFreeGift;
	private int nextFreeGift;

	public  Text txt_freeGift_many;

	/// <summary>
	/// Hides the sleep, work, reward and tutorial panels by placing them at y 2000 before restoring
	/// any state.
	/// </summary>
	void Start(){
		XX2 = this.XX;
		this.imgSleep.transform.localPosition = new Vector2(0f,2000f);
		this.imgWork.transform.localPosition = new Vector2(0f,2000f);
		this.img_reward.transform.localPosition = new Vector2(0,2000f);
		this.img_tutorial.transform.localPosition = new Vector2(0f,2000f);

		hide_info ();
		hide_gift ();

		// Marks the tutorial as done in both memory and PlayerPrefs, so it is shown only on the
		// very first entry.
		mainSceneScript.handOpen = true;

		if(mainSceneScript.isFirstStart == 1){
			this.showTutorial(this.tutorialStep);
			this.img_tutorial.transform.localPosition = new Vector2(0f,0f);
			mainSceneScript.isFirstStart = 0;
			PlayerPrefs.SetInt("isFirstStart", mainSceneScript.isFirstStart);
			this.tutorialStep = 1;
		}

		// Reads the deadline back from the Int64 string that DateTime.ToBinary produced, so the
		// countdown continues after a restart.
		if(PlayerPrefs.HasKey("timeRemaining")) mainSceneScript.timeRemaining = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("timeRemaining")));

		if(PlayerPrefs.HasKey("isWorking")) mainSceneScript.isWorking = PlayerPrefs.GetInt("isWorking");
		if(PlayerPrefs.HasKey("isSleeping")) mainSceneScript.isSleeping = PlayerPrefs.GetInt("isSleeping");

		// These flags must be loaded before show_info runs, because show_info picks the work or
		// sleep panel from isWorking.
		if(mainSceneScript.isWorking == 1 || mainSceneScript.isSleeping == 1){
			this.show_info();
		}
		else if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0){
			this.hide_info();
		}

		// A dialog that another scene queued in cityDialog is played once here and then cleared,
		// and isDialog blocks input while it plays.
		if(mainSceneScript.cityDialog != string.Empty){
			isDialog = true;

			this.setSkinCity();
			dialogScript.playCityDialog(mainSceneScript.cityDialog);
			mainSceneScript.cityDialog = string.Empty;
		}

		// With sound off, the settings button shows the icon_vol_1 image, which matches the icon
		// settingsSound sets when it turns sound off.
		if(mainSceneScript.sound == 0) {
			loadCharacter.imageChange("btn_settings1","gfx/icon_vol_1",new Color(1f,1f,1f));
		}

		AirScript.startAirBannerAdBottom();
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		this.isAdsShow = false;
		this.adButtonShow();

		// googlePlayTry is static, so activation and sign-in happen once per run and not on every
		// return to this scene.
		if(!mainSceneScript.googlePlayTry) {
			GooglePlayGames.PlayGamesPlatform.Activate ();
			this.SignInGoogle ();
			
			mainSceneScript.googlePlayTry = true;
		}
	}

	public void setSkinCity(){
		dialogScript.setSkin ("city");
	}

	/// <summary>
	/// The free-gift check and the work or sleep check run independently each frame, and sleep is
	/// checked only when work is not active.
	/// </summary>
	private void Update(){
		this.currentTime = DateTime.Now;
		if (!freeGiftShow) {
			this.ts = mainSceneScript.timeRemainingFreeGift - currentTime;
			// D2 pads each part to two digits, so 1 h 5 min 9 s shows as 01:05:09. ts.Hours is
			// only the hours part and drops whole days.
			this.txt_freeGift_time.text = String.Format ("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);

			// Since all three totals have the same sign, this holds once TotalSeconds reaches zero
			// or less. show_gift then sets freeGiftShow, which stops this branch.
			if (ts.TotalHours <= 0f && ts.TotalMinutes <= 0f && ts.TotalSeconds <= 0f) {
				show_gift ();
			} else if (ts.TotalHours < 1f && ts.TotalMinutes < 1f && ts.TotalSeconds <= 3f) {
				ELANManager.CancelLocalNotification(mainSceneScript.notificationIDFreeGift);
			}
		}

		if(mainSceneScript.isWorking == 1){
			this.ts = mainSceneScript.timeRemaining - currentTime;

			// When work ends, the work panel is swapped for a reward panel and txtCancel changes
			// to OK. The flag is cleared and saved, so the reward is granted once.
			if(ts.TotalHours <= 0f && ts.TotalMinutes <= 0f && ts.TotalSeconds <= 0f){
				this.txtCancel.text = "OK";
				this.text_timeRemaining.text = "YOUR REWARD IS:" + System.Environment.NewLine + mainSceneScript.workingMoneyPlus + "$";
				this.imgWork.transform.localPosition = new Vector2(0f,2000f);
				this.img_reward.transform.localPosition = new Vector2(0f,10f);
				loadCharacter.imageChange("img_reward","gfx/HUD/hud3",new Color(1f,1f,1f));
				mainSceneScript.isWorking = 0;
				PlayerPrefs.SetInt("isWorking", mainSceneScript.isWorking);
				
				// The HUD gets the old and new money totals. workingMoneyPlus is then set to zero
				// and saved, so a reload cannot grant it again.
				HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + mainSceneScript.workingMoneyPlus);
				mainSceneScript.workingMoneyPlus = 0;
				PlayerPrefs.SetInt("workingMoneyPlus", mainSceneScript.workingMoneyPlus);
			}
			else{
				if(ts.TotalHours < 1f && ts.TotalMinutes < 1f && ts.TotalSeconds <= 3f){
					ELANManager.CancelLocalNotification(mainSceneScript.notificationID);
				}
				this.text_timeRemaining.text = String.Format("WORK TIME: {0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);

				this.waitTimer += Time.deltaTime;
				
				// One character is added each time more than 0.1 s has built up, so a text of n
				// characters takes a little over n/10 seconds to appear.
				if (this.waitTimer > WAIT_TIME && this.currentIndex < this.wholeText.Length) {
					this.typewriterText += this.wholeText[this.currentIndex];
					this.waitTimer = 0f;
					this.currentIndex++;
					this.text_working.text = this.typewriterText;
				}
				
				// After the last character the index and buffer reset, and the full text stays on
				// screen until the next tick writes the first character again.
				if(this.currentIndex == this.wholeText.Length)  {
					this.currentIndex = 0;
					this.typewriterText = string.Empty;				
				}
			}
		}
		else if(mainSceneScript.isSleeping == 1){
			this.ts = mainSceneScript.timeRemaining - currentTime;

			// Works like the work-end branch, but the reward is energy, shown with the hud2 image.
			if(ts.TotalHours <= 0f && ts.TotalMinutes <= 0f && ts.TotalSeconds <= 0f){
				this.imgSleep.transform.localPosition = new Vector2(0f,2000f);
				this.txtCancel.text = "OK";
				this.text_timeRemaining.text = "YOUR REWARD IS:" + System.Environment.NewLine + mainSceneScript.sleepingEnergyPlus + "% ENERGY";
				this.img_reward.transform.localPosition = new Vector2(0f,10f);
				loadCharacter.imageChange("img_reward","gfx/HUD/hud2",new Color(1f,1f,1f));

				mainSceneScript.isSleeping = 0;
				PlayerPrefs.SetInt("isSleeping", mainSceneScript.isSleeping);
				
				HUDScript.loadHUDDatasEnergy(mainSceneScript.energy, mainSceneScript.energy + mainSceneScript.sleepingEnergyPlus);
				mainSceneScript.sleepingEnergyPlus = 0;
				PlayerPrefs.SetInt("sleepingEnergyPlus", mainSceneScript.sleepingEnergyPlus);
				
				HUDScript.loadHUDDatasEnergy(mainSceneScript.energy, mainSceneScript.energy + mainSceneScript.sleepingEnergyPlus);
			}
			else{
				if(ts.TotalHours < 1f && ts.TotalMinutes < 1f && ts.TotalSeconds <= 3f){
					Debug.Log("CANCEL");
					ELANManager.CancelLocalNotification(mainSceneScript.notificationID);
				}

				this.text_timeRemaining.text = String.Format("SLEEP TIME: {0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
			}
		}
	}

	/// <summary>
	/// Shows the info panel with CANCEL on the button, and within it the work panel when isWorking
	/// is 1, otherwise the sleep panel.
	/// </summary>
	public void show_info(){
		this.imgInfo.transform.localPosition = new Vector2(0f,0f);
		this.txtCancel.text = "CANCEL";

		if(mainSceneScript.isWorking == 1){
			this.imgWork.transform.localPosition = new Vector2(0f,60f);
		}
		else{
			this.imgSleep.transform.localPosition = new Vector2(0f,60f);
		}
	}
	/// <summary>
	/// Also clears text_timeRemaining, so any reward text from Update is removed as well.
	/// </summary>
	public void hide_info(){
		this.imgInfo.transform.localPosition = new Vector2(0f,1500f);
		this.text_timeRemaining.text = string.Empty;
	}

	/// <summary>
	/// Toggles settings with a single clip: forward from time 0 at speed 1 to open, and backward
	/// from its end at speed -1 to close.
	/// </summary>
	public void show_settings(){
		if(!isDialog){
			if(settingsKint){
				go.GetComponent<Animation>()["anim_settings_in"].speed = -1;
				go.GetComponent<Animation>()["anim_settings_in"].normalizedTime = 1.0f;
				this.settingsKint = false;
				start_end.Settings(true);
			}
			else{
				go.GetComponent<Animation>()["anim_settings_in"].speed = 1;
				go.GetComponent<Animation>()["anim_settings_in"].normalizedTime = 0f;
				this.settingsKint = true;
				start_end.Settings(false);
			}
			go.GetComponent<Animation>().Play("anim_settings_in");
		}
	}

	/// <summary>
	/// Flips sound between 1 and 0, updates the button icon to match and saves the new value.
	/// </summary>
	public void settingsSound(){
		if(mainSceneScript.sound == 1) {
			loadCharacter.imageChange("btn_settings1","gfx/icon_vol_1",new Color(1f,1f,1f));
			mainSceneScript.sound = 0;
		}
		else{
			loadCharacter.imageChange("btn_settings1","gfx/icon_vol_2",new Color(1f,1f,1f));
			mainSceneScript.sound = 1;
		}		
		PlayerPrefs.SetInt("sound", mainSceneScript.sound);
	}

	public void hide_settings(){
		this.img_settings.transform.localPosition = new Vector2(2130f, 3200f);
	}

	//SCENE
	public void setScene(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog)Application.LoadLevel("characterCreatorScene");
	}

	/// <summary>
	/// The scene-change methods below share one guard: no work, no sleep and no dialog. They hide
	/// the settings button before calling start_end.Ending.
	/// </summary>
	public void setSceneWork(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("workScene");
		}
	}

	/// <summary>
	/// The info panel can be dismissed only once neither work nor sleep is active, for example
	/// after the reward has been shown.
	/// </summary>
	public void btn_infoClick(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hide_info();
		}
	}
	
	public void setSceneSleep(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("sleepScene");
		}
	}

	public void setSceneBarber(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("barberScene");
		}
	}

	public void setSceneEvent(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("workScene");
		}
	}

	public void setSceneGym(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("gymScene");
		}
	}

	/// <summary>
	/// Needs characterLevel 20 or more, otherwise a tattoo_no city dialog plays instead of the
	/// scene change.
	/// </summary>
	public void setSceneTattoo(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			if(mainSceneScript.characterLevel >= 20){
				this.hideSettings();
				start_end.Ending("tattooscene");
			}
			else{
				this.setDialog(0);
				dialogScript.playCityDialog("tattoo_no");
			}
		}
	}

	public void setSceneRestaurant(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("restaurantScene");
		}
	}

	/// <summary>
	/// Needs characterLevel 12 or more, otherwise a nutrition_no city dialog plays.
	/// </summary>
	public void setSceneNutrition(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			if(mainSceneScript.characterLevel >= 12){
				this.hideSettings();
				start_end.Ending("nutritionScene");
			}
			else{
				this.setDialog(0);
				dialogScript.playCityDialog("nutrition_no");
			}
		}
	}

	public void setSceneDress(){
		if(mainSceneScript.isWorking == 0 && mainSceneScript.isSleeping == 0 && !isDialog){
			this.hideSettings();
			start_end.Ending("dressScene");
		}
	}
	
	/// <summary>
	/// 1 sets isDialog. Any other value clears it and gives the ad button a chance to appear.
	/// </summary>
	public void setDialog(int i){
		Debug.Log("isDialog= " + i);
		if(i == 1){
			this.isDialog = true;
		}
		else{
			this.isDialog = false;
			this.adButtonShow();
		}
	}
	
	/// <summary>
	/// Cancels the pending notification and clears both activity flags in memory and PlayerPrefs.
	/// workingMoneyPlus and sleepingEnergyPlus are left as they are.
	/// </summary>
	public void cancelClick(){
		ELANManager.CancelLocalNotification(mainSceneScript.notificationID);

		mainSceneScript.isSleeping = 0;
		PlayerPrefs.SetInt("isSleeping", mainSceneScript.isSleeping);
		mainSceneScript.isWorking = 0;
		PlayerPrefs.SetInt("isWorking", mainSceneScript.isWorking);
		this.imgInfo.transform.localPosition = new Vector2(0f,1500f);
	}

	/// <summary>
	/// Closes the tutorial and clears isDialog. It is also the path taken after the last page.
	/// </summary>
	public void firstStartSkip(){
		this.setDialog(0);
		mainSceneScript.isFirstStart = 0;
		PlayerPrefs.SetInt("isFirstStart", mainSceneScript.isFirstStart);
		this.img_tutorial.transform.localPosition = new Vector2(0f,2000f);
	}

	/// <summary>
	/// Pages 2 to 12 are shown in order, and the step after 12 closes the tutorial.
	/// </summary>
	public void firstStartNext(){
		this.tutorialStep++;
		if(this.tutorialStep <= 12){
			this.showTutorial(this.tutorialStep);
		}
		else{
			this.firstStartSkip();
		}
	}

	/// <summary>
	/// Each page sets isDialog so that nothing behind the tutorial can be used. Values outside 1 to
	/// 12 only set the flag.
	/// </summary>
	private void showTutorial(int i){
		this.isDialog = true;
		Debug.Log("isDialog = " + isDialog);

		switch(i){
		case 1:
			this.setTutorial("TUTORIAL - WELCOME", "BUILD UP YOUR BODY TO BE THE MOST MUSCULAR ON THE BEACH!", "gfx/icon_muscle");
			break;
		case 2:
			this.setTutorial("TUTORIAL - GYM", "EVERY TRAINING GROW YOUR MUSCLES!" + System.Environment.NewLine + "LET'S GO TO THE GYM  AND TRAIN ALL BODY PART!", "gfx/HUD/hud1");
			break;
		case 3:
			this.setTutorial("TUTORIAL - LEVELS", "EVERY LEVEL UP, YOU UNLOCK NEW ITEMS!", "gfx/HUD/hud5");
			break;
		case 4:
			this.setTutorial("TUTORIAL - RESTAURANT", "IF YOUR ENERGY IS TOO LOW FOR WORKOUTS, GO TO THE RESTAURANT AND EAT SOMETHING...", "scenes/city/diner");
			break;
		case 5:
			this.setTutorial("TUTORIAL - SLEEP", "...OR GO TO SLEEP!", "scenes/city/home");
			break;
		case 6:
			this.setTutorial("TUTORIAL - WORK", "WORK FOR MONEY!...", "gfx/HUD/hud3");
			break;
		case 7:
			this.setTutorial("TUTORIAL - WORK 2", "IN YOUR WORKPLACE", "scenes/city/work");
			break;
		case 8:
			this.setTutorial("TUTORIAL - BARBER", "IN THE BARBER SHOP" + System.Environment.NewLine + "YOU CAN CHOOSE YOUR HAIR AND FACIAL HAIR", "scenes/city/barber");
			break;
		case 9:
			this.setTutorial("TUTORIAL - DRESS", "IN THE DRESS SHOP" + System.Environment.NewLine +"YOU CAN CHANGE YOUR CLOTHES", "scenes/city/dress");
			break;
		case 10:
			this.setTutorial("TUTORIAL - SUPPLEMENTS", "USE SUPPLEMENTS TO GROW FASTER!", "scenes/city/bbshop");
			break;
		case 11:
			this.setTutorial("TUTORIAL - TATTOO", "HAVE TATTOOS TO BE A REAL MAN!", "scenes/city/tattoo");
			break;
		case 12:
			this.setTutorial("TUTORIAL - FLIRT", "AND FLIRT WITH CHICKS...", "gfx/actors/actor_gym");
			break;
		}
	}

	private void setTutorial(string newlabel1, string newlabel2, string newimage){
		this.txt_firstStart.text = newlabel1;
		this.txt_firstStart2.text = newlabel2;
		loadCharacter.imageChange("img_firstStart", newimage, new Color(1f,1f,1f));
	}
	
	/// <summary>
	/// googlePlayIn is set only on success, and the static report methods below rely on it.
	/// </summary>
	public void SignInGoogle() {
		Social.localUser.Authenticate((bool success) => {
			if (success) mainSceneScript.googlePlayIn = true;
		});
	}

	/// <summary>
	/// Authenticates again before opening the leaderboard, so the UI opens only after a successful
	/// sign-in.
	/// </summary>
	public void ShowLeaderboardGoogle() {
		Social.localUser.Authenticate((bool success) => {

			if (success) {
				mainSceneScript.googlePlayIn = true;
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			}
		});
	}

	public void ShowAchievementsGoogle() {
		Social.localUser.Authenticate((bool success) => {

			if (success) {
				mainSceneScript.googlePlayIn = true;
				Social.ShowAchievementsUI();
			}
		});
	}

	/// <summary>
	/// Progress 100.0 reports the achievement as fully unlocked. Nothing is sent when not signed
	/// in.
	/// </summary>
	public static void UnlockAchievementGoogle(string achievementID) {

		if (mainSceneScript.googlePlayIn) {
			Social.ReportProgress(achievementID, 100.0, (bool success) => {});
		}
	}

	/// <summary>
	/// Reports the current xp as the score for the given leaderboard. Nothing is sent when not
	/// signed in.
	/// </summary>
	public static void setXPGoogle(string XpID) {

		if (mainSceneScript.googlePlayIn) {
			Social.ReportScore(mainSceneScript.xp, XpID, (bool success) => {});
		}
	}

	public void Exit() {
		Application.Quit();
	}

	/// <summary>
	/// Does nothing unless an ad is ready. Otherwise it shows the ad, moves the button back out of
	/// view, resets isAdsShow and grants 20 to 49 money, because the integer Random.Range excludes
	/// its maximum.
	/// </summary>
	public  void showUnityAds(){
		if(UnityEngine.Advertisements.Advertisement.isReady()){
			UnityEngine.Advertisements.Advertisement.Show();
			this.isAdsShow = false;
			this.btn_ads.transform.localPosition = new Vector2(-2300, -330f);

			AdMoney = UnityEngine.Random.Range(20,50);
			HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + AdMoney);
			
			this.img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
		}
	}

	private void hide_gift(){
		this.img_freeGift.transform.localPosition = new Vector2(0,2000);
	}
	
	/// <summary>
	/// Stops the countdown and rolls a gift of 20 to 299 money and a next delay of 5 to 9 hours,
	/// both with an exclusive upper bound.
	/// </summary>
	private void show_gift(){
		this.freeGiftShow = true;
		rndFreeGift = UnityEngine.Random.Range(20, 300);
		this.img_freeGift.transform.localPosition = new Vector2(0,0);
		this.txt_freeGift.text = "+"+rndFreeGift;

		nextFreeGift = UnityEngine.Random.Range(5,10);
		this.txt_freeGift_many.text = "NEXT FREE GIFT: "+nextFreeGift+" HOUR LATER!";
	}

	/// <summary>
	/// Collects the gift rolled in show_gift and must follow it, because it uses rndFreeGift and
	/// nextFreeGift. The notification delay is in seconds, so 7 hours gives 25200.
	/// </summary>
	public void sendNotificationFreeGift()
	{

		HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + rndFreeGift);

		notification.title = "FREE GIFT";
		notification.message = "Collect your gift!";
		notification.repetition = 0;

		notification.delay = nextFreeGift*60*60;
		
		notification.send();
		// The new deadline is saved in the same ToBinary string format that the free-gift
		// countdown reads back.
		mainSceneScript.timeRemainingFreeGift = DateTime.Now.AddHours(nextFreeGift);
		PlayerPrefs.SetString("timeRemainingFreeGift", mainSceneScript.timeRemainingFreeGift.ToBinary().ToString());
		
		mainSceneScript.notificationIDFreeGift = notification.ID;
		PlayerPrefs.SetInt("notificationIDFreeGift", mainSceneScript.notificationIDFreeGift);

		// Clearing freeGiftShow restarts the countdown in Update against the new deadline.
		freeGiftShow = false;
		Debug.Log(nextFreeGift);
		hide_gift();

	}

	/// <summary>
	/// Moves the ad button into view only when it is not already shown, no dialog is open and an ad
	/// is ready.
	/// </summary>
	private void adButtonShow(){
		if(!this.isAdsShow && !this.isDialog && UnityEngine.Advertisements.Advertisement.isReady()){
			this.isAdsShow = true;
			this.btn_ads.transform.localPosition = new Vector2(-700f, -330f);
		}
	}

	/// <summary>
	/// Hides the settings button by moving it to x 2000, while showSettings places it at x 750.
	/// </summary>
	private void hideSettings(){
		this.btn_settings.transform.localPosition = new Vector2(2000, -445);
	}
	
	private void showSettings(){
		this.btn_settings.transform.localPosition = new Vector2(750, -445);
	}

	public void facebook(){
		Application.OpenURL("https://www.facebook.com/examplegamepage");
	}
}
