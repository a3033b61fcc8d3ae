/*
 * Plays the HUD and city scenes through Game and checks what they show, save and lead to. Each
 * test starts from a reset game and puts its saved state into PlayerPrefs or mainSceneScript's
 * statics before the scene is loaded. It then calls the methods that buttons would call and runs
 * frames. Results are read back from texts, sprite names, object positions, PlayerPrefs,
 * Application.loadedLevelName, ELANManager.scheduled and the printed output.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The HUD and the city: tutorial, places, work and sleep under way, settings, free gift, ads and Google Play.
public class CityTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets this reset; isFirstStart is
	/// zeroed so the tutorial opens only in tests that set it to 1.
	/// </summary>
	public CityTests() { Game.Reset(); mainSceneScript.isFirstStart = 0; }

	/// <summary>
	/// The scripts start in this order, each on an object named after it.
	/// </summary>
	static void City() { Game.Load(typeof(start_end), typeof(HUDScript), typeof(citySceneScript)); }

	/// <summary>
	/// Saved times are kept as the string form of DateTime.ToBinary.
	/// </summary>
	static string Saved(DateTime time) { return time.ToBinary().ToString(); }

	[Fact]
	public void HUDShowsTheFiguresCountsAChangeAndLevelFollowsXP()
	{
		mainSceneScript.nutrition = 1;
		mainSceneScript.nutrition_quantity = 3;
		Game.Load(typeof(HUDScript));
		// With 0 XP the HUD shows level 1 and 0 of the 42 XP that level 2 needs; money and energy
		// both start at 100.
		Assert.Equal(new[] { "LEVEL1", "100$", "0/42", "100%", "3X" }, Array.ConvertAll(new[] { "txt_lvl_puplic", "txt_money_puplic", "txt_xp_puplic", "txt_energy_puplic", "txt_nutrition_puplic" }, t => Game.Get<Text>(t).text));
		Assert.Equal(1f, Game.Get<Image>("img_nutrition_puplic").color.a);

		// The saved values change at once, but the shown money counts from the first value toward
		// the second over frames: 101$ after two frames and 110$ after a hundred more.
		HUDScript.loadHUDDatasMoney(100, 110);
		HUDScript.loadHUDDatasXP(0, 50);
		Assert.Equal((110, 50), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("xp")));
		Game.Frames(2);
		Assert.Equal("101$", Game.Get<Text>("txt_money_puplic").text);
		Game.Frames(100);
		Assert.Equal("110$", Game.Get<Text>("txt_money_puplic").text);
		Assert.Equal("50/90", Game.Get<Text>("txt_xp_puplic").text);
		// 50 XP is past 42, so the level becomes 2 in both the static and the pref, and
		// trainingEndScript.levelUp is set.
		Assert.Equal((2, 2), (mainSceneScript.characterLevel, PlayerPrefs.GetInt("characterLevel")));
		Assert.True(trainingEndScript.levelUp);
	}

	[Fact]
	public void HUDCountsADropDownToTheNewValue()
	{
		Game.Load(typeof(HUDScript));
		HUDScript.loadHUDDatasEnergy(100, 90);
		Game.Frames(2);
		Assert.Equal("99%", Game.Get<Text>("txt_energy_puplic").text);
		// isEnergyOk is false while the shown energy is still counting and true once it has
		// reached 90.
		Assert.False(HUDScript.isEnergyOk);
		Game.Frames(20);
		Assert.Equal("90%", Game.Get<Text>("txt_energy_puplic").text);
		Assert.True(HUDScript.isEnergyOk);
	}

	/// <summary>
	/// Going from level L to L + 1 takes twice L squared plus 40 XP: 42 for level 2, 42 + 48 = 90
	/// for level 3, and 90 + 58 = 148 for level 4. Summed the same way, 5700 XP is level 20 and
	/// 1452 is level 12, which the place tests below rely on.
	/// </summary>
	[Theory]
	[InlineData(0, 1)]
	[InlineData(41, 1)]
	[InlineData(42, 2)]
	[InlineData(89, 2)]
	[InlineData(90, 3)]
	[InlineData(148, 4)]
	public void EachLevelNeedsTwiceItsSquarePlusFortyXP(int xp, int level)
	{
		mainSceneScript.xp = xp;
		Assert.Equal(level, HUDScript.LVLCounter());
	}

	[Theory]
	[InlineData(90, 130, 100)]
	[InlineData(10, -5, 0)]
	public void EnergyIsKeptWithinZeroAndHundred(int from, int to, int kept)
	{
		HUDScript.loadHUDDatasEnergy(from, to);
		// 130 is saved as 100 and -5 as 0, in the static and in the pref alike.
		Assert.Equal((kept, kept), (mainSceneScript.energy, PlayerPrefs.GetInt("energy")));
	}

	[Fact]
	public void TutorialHasTwelvePagesOnTheFirstStart()
	{
		mainSceneScript.isFirstStart = 1;
		City();
		// The tutorial image is at (0, 0), and the saved flag is cleared as soon as the city
		// starts.
		Assert.Equal((0f, 0f), Game.At("img_tutorial"));
		Assert.Equal("TUTORIAL - WELCOME", Game.Get<Text>("txt_firstStart").text);
		Assert.Equal(0, PlayerPrefs.GetInt("isFirstStart"));
		// Eleven steps reach the twelfth page; one more moves the tutorial away to (0, 2000).
		for (int i = 0; i < 11; i++) Game.Script<citySceneScript>().firstStartNext();
		Assert.Equal("TUTORIAL - FLIRT", Game.Get<Text>("txt_firstStart").text);
		Assert.Equal("gfx/actors/actor_gym", Game.Sprite("img_firstStart"));
		Game.Script<citySceneScript>().firstStartNext();
		Assert.Equal((0f, 2000f), Game.At("img_tutorial"));
	}

	[Theory]
	[InlineData("setSceneWork", "workScene")]
	[InlineData("setSceneEvent", "workScene")]
	[InlineData("setSceneSleep", "sleepScene")]
	[InlineData("setSceneBarber", "barberScene")]
	[InlineData("setSceneGym", "gymScene")]
	[InlineData("setSceneRestaurant", "restaurantScene")]
	[InlineData("setSceneDress", "dressScene")]
	[InlineData("setSceneTattoo", "tattooscene")]
	[InlineData("setSceneNutrition", "nutritionScene")]
	[InlineData("setScene", "characterCreatorScene")]
	public void CityPlacesLeadToTheirScenes(string place, string level)
	{
		mainSceneScript.xp = 5700; // level 20: the HUD takes the level from the XP
		City();
		// Twenty frames of 0.1 s give the place time to ask for its level; loadedLevelName holds
		// the last level asked for.
		Game.Call(typeof(citySceneScript), place);
		Game.Frames(20);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("isWorking")]
	[InlineData("isSleeping")]
	[InlineData("isFirstStart")]
	public void NoPlaceWhileWorkingSleepingOrInADialog(string state)
	{
		PlayerPrefs.SetInt(state, 1);
		PlayerPrefs.SetString("timeRemaining", Saved(DateTime.Now.AddHours(1)));
		// The constructor zeroed the static, so it is copied back from the pref for the
		// isFirstStart row.
		mainSceneScript.isFirstStart = PlayerPrefs.GetInt("isFirstStart");
		City();
		Game.Script<citySceneScript>().setSceneGym();
		Game.Script<citySceneScript>().setScene();
		Game.Frames(20);
		// Neither the gym nor the character creator leads anywhere, so loadedLevelName keeps its
		// reset value.
		Assert.Null(Application.loadedLevelName);
	}

	[Theory]
	[InlineData("setSceneTattoo", 5699, "tattoo_no")]
	[InlineData("setSceneNutrition", 1451, "nutrition_no")]
	public void BelowItsLevelAPlaceGivesTheRefusalDialog(string place, int xp, string dialog)
	{
		mainSceneScript.xp = xp; // one short of level 20, of level 12
		City();
		Game.Call(typeof(citySceneScript), place);
		Game.Frames(20);
		Assert.Null(Application.loadedLevelName);
		// The refusal dialog is instantiated from its Resources path, so its object is named after
		// that path plus "(Clone)".
		Assert.Equal("dialogs/city_dialog_" + dialog + "(Clone)", Game.Dialog());
	}

	[Fact]
	public void WorkUnderWayCountsDownThenPaysWhenTheTimeIsUp()
	{
		PlayerPrefs.SetInt("isWorking", 1);
		PlayerPrefs.SetString("timeRemaining", Saved(DateTime.Now.AddHours(1)));
		mainSceneScript.workingMoneyPlus = 500;
		City();
		Assert.Equal((0f, 0f), Game.At("imgInfo"));
		Assert.Equal((0f, 60f), Game.At("imgWork"));
		Game.Frames(1);
		// About 59 minutes remain after one frame, so only the hours and minutes are checked.
		Assert.StartsWith("WORK TIME: 00:59:", Game.Get<Text>("text_timeRemaining").text);
		// Moving the end a second into the past makes the next frame pay out: 100 + 500 = 600,
		// isWorking is cleared and the cancel button is labelled OK.
		mainSceneScript.timeRemaining = DateTime.Now.AddSeconds(-1);
		Game.Frames(1);
		Assert.Equal("YOUR REWARD IS:" + Environment.NewLine + "500$", Game.Get<Text>("text_timeRemaining").text);
		Assert.Equal("OK", Game.Get<Text>("txtCancel").text);
		Assert.Equal((600, 0), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("isWorking")));
	}

	[Fact]
	public void SleepPaysTheEnergyWhenTheTimeIsUp()
	{
		PlayerPrefs.SetInt("isSleeping", 1);
		// The time ran out a minute ago, so the first frame pays: 50 + 40 = 90 energy.
		PlayerPrefs.SetString("timeRemaining", Saved(DateTime.Now.AddMinutes(-1)));
		mainSceneScript.sleepingEnergyPlus = 40;
		mainSceneScript.energy = 50;
		City();
		Game.Frames(1);
		Assert.Equal("YOUR REWARD IS:" + Environment.NewLine + "40% ENERGY", Game.Get<Text>("text_timeRemaining").text);
		Assert.Equal((90, 0), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("isSleeping")));
	}

	[Fact]
	public void CancelStopsTheWorkWithNothingPaid()
	{
		PlayerPrefs.SetInt("isWorking", 1);
		PlayerPrefs.SetString("timeRemaining", Saved(DateTime.Now.AddHours(1)));
		mainSceneScript.workingMoneyPlus = 500;
		City();
		Game.Get<ELANNotification>("notification").send();
		// A notification is sent and its ID stored as notificationID, so cancelling has one to
		// drop from ELANManager.scheduled.
		mainSceneScript.notificationID = Game.Get<ELANNotification>("notification").ID;
		Game.Script<citySceneScript>().cancelClick();
		Game.Frames(5);
		// Nothing is paid: money stays at its starting 100.
		Assert.Equal((0, 100), (PlayerPrefs.GetInt("isWorking"), mainSceneScript.money));
		Assert.Empty(ELANManager.scheduled);
		Assert.Equal((0f, 1500f), Game.At("imgInfo"));
	}

	[Fact]
	public void SettingsPanelSoundExitAndFacebook()
	{
		mainSceneScript.sound = 1;
		City();
		citySceneScript city = Game.Script<citySceneScript>();
		city.show_settings();
		// The first show_settings plays anim_settings_in forward at speed 1; the second plays it
		// back at -1.
		Assert.Equal(1f, Game.Get<Animation>("go")["anim_settings_in"].speed);
		Assert.True(start_end.settingsBe);
		city.show_settings();
		Assert.Equal(-1f, Game.Get<Animation>("go")["anim_settings_in"].speed);
		Assert.True(start_end.settingsKi);
		// Sound toggles between 1 and 0; the icon's sprite name is its Resources path, since
		// Resources.Load names each asset by its path.
		city.settingsSound();
		Assert.Equal((0, "gfx/icon_vol_1"), (PlayerPrefs.GetInt("sound"), Game.Sprite("btn_settings1")));
		city.settingsSound();
		Assert.Equal((1, "gfx/icon_vol_2"), (PlayerPrefs.GetInt("sound"), Game.Sprite("btn_settings1")));
		// Exit and facebook only print through Application, so their effect is read from the
		// output.
		string output = Game.Output(() => { city.Exit(); city.facebook(); });
		Assert.Contains("Quit", output);
		Assert.Contains("OpenURL https://www.facebook.com/examplegamepage", output);
	}

	[Fact]
	public void FreeGiftCountsDownThenPaysAndSchedulesTheNext()
	{
		mainSceneScript.timeRemainingFreeGift = DateTime.Now.AddMinutes(30);
		City();
		Game.Frames(1);
		// With 30 minutes left, the first frame shows 00:29 and keeps the gift panel at (0, 2000);
		// once the time is past, the panel comes to (0, 0).
		Assert.StartsWith("00:29:", Game.Get<Text>("txt_freeGift_time").text);
		Assert.Equal((0f, 2000f), Game.At("img_freeGift"));
		mainSceneScript.timeRemainingFreeGift = DateTime.Now.AddSeconds(-1);
		Game.Frames(1);
		Assert.Equal((0f, 0f), Game.At("img_freeGift"));
		// The gift text is one character followed by the amount, which ranges from 20 to 299.
		int gift = int.Parse(Game.Get<Text>("txt_freeGift").text.Substring(1));
		Assert.InRange(gift, 20, 299);

		Game.Script<citySceneScript>().sendNotificationFreeGift();
		// Collecting adds the gift to the starting 100, schedules a notification 5 to 9 hours
		// ahead, saves its ID in notificationIDFreeGift and sets the next gift time.
		Assert.Equal(100 + gift, PlayerPrefs.GetInt("money"));
		Assert.InRange(Game.Get<ELANNotification>("notification").delay, 5 * 3600, 9 * 3600);
		Assert.True(ELANManager.scheduled.ContainsKey(PlayerPrefs.GetInt("notificationIDFreeGift")));
		Assert.InRange(mainSceneScript.timeRemainingFreeGift - DateTime.Now, TimeSpan.FromHours(4.9), TimeSpan.FromHours(9));
		Assert.Equal((0f, 2000f), Game.At("img_freeGift"));
	}

	[Fact]
	public void RewardedAdShowsWhenReadyAndPays()
	{
		City();
		Assert.Equal((-700f, -330f), Game.At("btn_ads"));
		Game.Script<citySceneScript>().showUnityAds();
		// An ad is ready once Unity Ads is initialised, so showing it pays 20 to 49 on top of 100
		// and moves the button from x -700 to -2300.
		Assert.InRange(PlayerPrefs.GetInt("money"), 120, 149);
		Assert.Equal((-2300f, -330f), Game.At("btn_ads"));
	}

	[Fact]
	public void GooglePlaySignsInOnTheFirstVisitAndReportsXPAndAchievements()
	{
		string output = Game.Output(City);
		// Loading the city signs in to Google Play and sets googlePlayIn.
		Assert.Contains("Google Play: signed in", output);
		Assert.True(mainSceneScript.googlePlayIn);
		output = Game.Output(() =>
		{
			Game.Script<citySceneScript>().ShowLeaderboardGoogle();
			Game.Script<citySceneScript>().ShowAchievementsGoogle();
			HUDScript.loadHUDDatasXP(0, 10);
			citySceneScript.UnlockAchievementGoogle("ACHIEVEMENT_ID_WORK_FLIRT");
		});
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID shown", output);
		Assert.Contains("achievements shown", output);
		// Once signed in, an XP change reports the new XP as a score: 10 after going from 0 to 10.
		Assert.Contains("score 10 on LEADERBOARD_ID_XP", output);
		Assert.Contains("achievement ACHIEVEMENT_ID_WORK_FLIRT 100%", output);
	}

	[Fact]
	public void NothingIsReportedToGooglePlayWhenNotSignedIn()
	{
		// The platform is activated without loading the city, so no sign-in happens and neither
		// call reports anything.
		PlayGamesPlatform.Activate();
		string output = Game.Output(() => { HUDScript.loadHUDDatasXP(0, 10); citySceneScript.UnlockAchievementGoogle("ACHIEVEMENT_ID_WORK_FLIRT"); });
		Assert.DoesNotContain("Google Play", output);
	}
}
