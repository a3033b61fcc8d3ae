/*
 * Drives the city's places through their public methods against the Game test host and asserts on
 * the visible results: the saved PlayerPrefs, the money and look held in mainSceneScript, sprite
 * paths, UI texts and positions, scheduled notifications and the next loaded level. A place is
 * usually loaded together with start_end and HUDScript, because leaving a place depends on both
 * the fade and the HUD. Money starts at 100 in a fresh game, so each purchase can be checked as
 * 100 minus the shown price. Later calls in a test depend on the state left by earlier ones.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The places of the city: work, sleep, the shops and their prices, flirting and the dialogs.
public class PlacesTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so Game.Reset runs before each one and no
	/// PlayerPrefs, statics or scheduled notifications leak between tests.
	/// </summary>
	public PlacesTests() { Game.Reset(); }

	/// <summary>
	/// Loads the fade and HUD scripts with the place, because the exit and work tests need both to
	/// reach the city.
	/// </summary>
	static void Place(Type place) { Game.Load(typeof(start_end), typeof(HUDScript), place); }

	/// <summary>
	/// The first value is the menu option, not always hours: option 30 expects 1800 seconds (half
	/// an hour), while 1, 2, 4 and 8 expect that many times 3600 seconds.
	/// </summary>
	[Theory]
	[InlineData(30, 15, 1800)]
	[InlineData(1, 35, 3600)]
	[InlineData(2, 80, 7200)]
	[InlineData(4, 200, 14400)]
	[InlineData(8, 500, 28800)]
	public void WorkIsSavedNotifiedAndLeadsBackToTheCity(int hours, int pay, int seconds)
	{
		Place(typeof(workScript));
		workScript work = Game.Script<workScript>();
		work.playIn();
		Assert.Equal((450f, 370f), Game.At("img_workselector"));
		work.clickX();
		Assert.Equal((-2000f, 370f), Game.At("img_workselector"));
		work.work(hours);
		Assert.Equal((1, pay), (PlayerPrefs.GetInt("isWorking"), PlayerPrefs.GetInt("workingMoneyPlus")));
		// The end time is stored as a DateTime binary in a string; the five-second lower bound
		// allows for time passing between work and this check.
		Assert.InRange((DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("timeRemaining"))) - DateTime.Now).TotalSeconds, seconds - 5, seconds);
		Assert.Equal(seconds, Game.Get<ELANNotification>("notification").delay);
		Assert.True(ELANManager.scheduled.ContainsKey(PlayerPrefs.GetInt("notificationID")));
		// Twenty frames are enough for the fade to finish and the city to load.
		Game.Frames(20);
		Assert.Equal("cityScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Sleep options map to minutes, not hours: option 30 gives 10 minutes and option 8 gives 60,
	/// and the notification delay is those minutes times 60.
	/// </summary>
	[Theory]
	[InlineData(30, 20, 10)]
	[InlineData(1, 30, 20)]
	[InlineData(2, 40, 30)]
	[InlineData(4, 60, 45)]
	[InlineData(8, 100, 60)]
	public void SleepIsSavedNotifiedAndLeadsBackToTheCity(int option, int energy, int minutes)
	{
		Game.Load(typeof(start_end), typeof(sleepSceneScript));
		Game.Script<sleepSceneScript>().playIn();
		Assert.Equal((400f, 350f), Game.At("imgSleepSelector"));
		Game.Script<sleepSceneScript>().sleep(option);
		Assert.Equal((1, energy), (PlayerPrefs.GetInt("isSleeping"), PlayerPrefs.GetInt("sleepingEnergyPlus")));
		// The 0.1-minute margin is about six seconds of slack for elapsed test time.
		Assert.InRange((DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("timeRemaining"))) - DateTime.Now).TotalMinutes, minutes - 0.1, minutes);
		Assert.Equal(minutes * 60, Game.Get<ELANNotification>("notification").delay);
		Assert.True(ELANManager.scheduled.ContainsKey(PlayerPrefs.GetInt("notificationID")));
		Game.Frames(20);
		Assert.Equal("cityScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Places differ in the name of their exit method, so it is passed by name and invoked through
	/// Game.Call.
	/// </summary>
	[Theory]
	[InlineData(typeof(workScript), "exitClick")]
	[InlineData(typeof(barberSceneScript), "exitClick")]
	[InlineData(typeof(dressScript), "Exit")]
	[InlineData(typeof(tattooScript), "Exit")]
	[InlineData(typeof(nutritionScript), "Exit")]
	[InlineData(typeof(restaurantScript), "Exit")]
	[InlineData(typeof(gymreceptionScript), "Exit")]
	public void PlacesExitToTheCityOnceTheHUDHasCounted(Type place, string exit)
	{
		Place(place);
		// With isMoneyOk false the HUD has not finished counting, so the exit must not load any
		// level; loadedLevelName stays null.
		HUDScript.isMoneyOk = false;
		Game.Call(place, exit);
		Game.Frames(20);
		Assert.Null(Application.loadedLevelName);
		HUDScript.isMoneyOk = true;
		Game.Call(place, exit);
		Game.Frames(20);
		Assert.Equal("cityScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Trying on hair or facial hair changes only the preview; Buy saves it and charges the price,
	/// and SelectorOut puts back the saved look.
	/// </summary>
	[Fact]
	public void BarberTriesOnHairAndColourBuyTakesTheMoneyAndLeavingRestoresTheSavedLook()
	{
		Place(typeof(barberSceneScript));
		barberSceneScript barber = Game.Script<barberSceneScript>();
		barber.SelectorIn(1);
		Assert.Equal("HAIRS", Game.Get<Text>("selector_text").text);
		barber.ShowColors(2);
		Assert.Equal("character/body/head/hairs/2", Game.Sprite("img_hair"));
		barber.SelectColor(5);
		Assert.Equal(loadCharacter.loadHairColor(5), Game.Get<Image>("img_hair").color);
		Assert.Equal(loadCharacter.loadHairColor(5), Game.Get<Image>("img_eyebrow").color);
		barber.okColor();
		Assert.Equal(("4$", "HAIR COST"), (Game.Get<Text>("txt_cost").text, Game.Get<Text>("txt_cost_title").text));
		barber.Buy();
		// Cost 4 takes money from 100 to 96, and the eyebrow colour is saved with the same value
		// as the hair colour.
		Assert.Equal((96, 2, 5, 5), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("hair"), PlayerPrefs.GetInt("hairColor"), PlayerPrefs.GetInt("eyeBrowColor")));

		barber.SelectorIn(2);
		barber.ShowColors(3);
		barber.SelectColor(4);
		Assert.Equal("character/body/head/facialhairs/3", Game.Sprite("img_facialhair"));
		barber.SelectorOut();
		// The facial hair tried on (3, colour 4) was never bought, so the saved 1 and 1 come back,
		// while hair keeps the 2 bought earlier.
		Assert.Equal((1, 1, 2), (mainSceneScript.facialHair, mainSceneScript.facialHairColor, mainSceneScript.hair));
		Assert.Equal("character/body/head/facialhairs/1", Game.Sprite("img_facialhair"));
	}

	[Fact]
	public void DressShopTriesOnBuySavesAndXRestores()
	{
		Place(typeof(dressScript));
		dressScript dress = Game.Script<dressScript>();
		dress.DressSelector();
		dress.SelectTops();
		dress.SelectTop(2);
		Assert.Equal("character/clothing/tops/2/1/body", Game.Sprite("img_body_clothes"));
		dress.SelectColor(3);
		Assert.Equal(loadCharacter.loadDressColor(3), Game.Get<Image>("img_body_clothes").color);
		dress.okColor();
		Assert.Equal("15$", Game.Get<Text>("txtSelectorCost").text);
		dress.BuyDress();
		// The top costs 15, so money goes from 100 to 85.
		Assert.Equal((85, 2, 3), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("top"), PlayerPrefs.GetInt("topColor")));

		dress.SelectPants();
		dress.SelectPant(3);
		dress.SelectColor(5);
		Assert.Equal("character/clothing/pants/3/boxer", Game.Sprite("img_boxer"));
		dress.X();
		// Pants 3 in colour 5 were only tried on, so X restores the saved pants 1 and colour 7;
		// the bought top 2 stays.
		Assert.Equal((1, 7, 2), (mainSceneScript.pants, mainSceneScript.pantsColor, mainSceneScript.top));
		Assert.Equal("character/clothing/pants/1/boxer", Game.Sprite("img_boxer"));
	}

	[Fact]
	public void TattooShopSellsATattooForABodyPart()
	{
		// The level is set through xp before loading so that the tattoo shop allows the purchase.
		mainSceneScript.xp = 5700; // level 20
		Place(typeof(tattooScript));
		tattooScript tattoo = Game.Script<tattooScript>();
		tattoo.tattooSelector();
		Assert.Equal("SELECT A BODY PART", Game.Get<Text>("txtSelectorTitle").text);
		tattoo.SelectBodyPos(3);
		Assert.Equal("UPPER ARM RIGHT TATTOOS", Game.Get<Text>("txtSelectorTitle").text);
		tattoo.SelectTattoo(2);
		Assert.Equal("25$", Game.Get<Text>("txt_tattoo_cost").text);
		tattoo.BuyTattoo();
		// Only the chosen body part, the upper right arm, gets tattoo 2; the left arm stays 0, and
		// money drops by 25 from 100 to 75.
		Assert.Equal((75, 2, 0), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("upperRightArmTatto"), PlayerPrefs.GetInt("upperLeftArmTatto")));
		// The sprite name ends with the tattoo number and then the body tier, 2 and 3 here, as
		// level 20 falls in the tier that starts at 12.
		Assert.Equal("character/tattoo/upper arm right/upper arm right23", Game.Sprite("img_upper_arm_right_tattoo"));
	}

	[Fact]
	public void NutritionShopShowsTheEffectAndBuySetsTheSupplement()
	{
		Place(typeof(nutritionScript));
		nutritionScript shop = Game.Script<nutritionScript>();
		shop.NutritionSelector();
		shop.SelectNutrition(4);
		Assert.Equal(("2X", "FOR 8 TRAININGS", "8$"), (Game.Get<Text>("txt_nutrition_szorzo").text, Game.Get<Text>("txt_nutrition_szorzo2").text, Game.Get<Text>("txt_nutrition_cost").text));
		Assert.Equal("gfx/HUD/hud1", Game.Sprite("img_nutrition_szorzo"));
		// Selecting a supplement moves the nutrition panel away from its resting position.
		Assert.NotEqual((-30f, 15f), Game.At("imgNutritios"));
		shop.BuyNutrition();
		// Option 4 costs 8, leaving 92, and stores a quantity of 8, one for each of the eight
		// trainings shown.
		Assert.Equal((92, 4, 8), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("nutrition"), PlayerPrefs.GetInt("nutrition_quantity")));
	}

	[Fact]
	public void RestaurantSellsFoodForEnergy()
	{
		mainSceneScript.energy = 50;
		Place(typeof(restaurantScript));
		restaurantScript restaurant = Game.Script<restaurantScript>();
		restaurant.foodSelector();
		restaurant.SelectFood(3);
		Assert.Equal(("15$", "+18% ENERGY"), (Game.Get<Text>("txt_restaurant_cost").text, Game.Get<Text>("txt_restaurant_cost_label").text));
		Assert.NotEqual(Game.At("imgCost"), Game.At("imgfoods"));
		restaurant.BuyFood();
		// Food 3 costs 15 and adds 18 energy to the starting 50, giving 68.
		Assert.Equal((85, 68), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("energy")));
	}

	[Fact]
	public void ShopPricesAreShownAndTheirButtonsEnabledByMoneyAndLevel()
	{
		Place(typeof(restaurantScript));
		Assert.Equal(new[] { "6$", "10$", "15$", "20$", "25$", "30$" }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 }, i => Game.Get<Text>("txt_restaurantcost" + i).text));
		// At a fresh game's money and level the 10$ item is enabled and the 15$ one is not.
		Assert.True(Game.Get<Button>("btn_restaurant2").interactable);
		Assert.False(Game.Get<Button>("btn_restaurant3").interactable);
	}

	/// <summary>
	/// Both limits are inclusive: money equal to the price and level equal to the required level
	/// enable the button, and one less of either disables it.
	/// </summary>
	[Theory]
	[InlineData(10, 5, true)]
	[InlineData(9, 5, false)]
	[InlineData(10, 4, false)]
	public void APriceIsEnabledOnlyWhenMoneyAndLevelAllow(int money, int level, bool enabled)
	{
		mainSceneScript.money = money;
		mainSceneScript.characterLevel = level;
		// Names are built from the prefix plus a 1-based index, so one price gives txt1, btn1 and
		// img1; disabled entries are hidden with alpha 0.
		mainSceneScript.set(new[] { 10 }, new[] { 5 }, "txt", "btn", "img");
		Assert.Equal(enabled, Game.Get<Button>("btn1").interactable);
		Assert.Equal(enabled ? 1f : 0f, Game.Get<Image>("img1").color.a);
		Assert.Equal(enabled ? 1f : 0f, Game.Get<Text>("txt1").color.a);
	}

	/// <summary>
	/// The third value is the level a place requires for flirting and the fourth the money paid for
	/// the first win; the dress shop pays 50, the others 100.
	/// </summary>
	[Theory]
	[InlineData(typeof(workScript), "isWorkFirstStart", 45, 100)]
	[InlineData(typeof(nutritionScript), "isNutritionFirstStart", 25, 100)]
	[InlineData(typeof(restaurantScript), "isRestaurantFirstStart", 8, 100)]
	[InlineData(typeof(barberSceneScript), "isBarberFirstStart", 17, 100)]
	[InlineData(typeof(dressScript), "isDressFirstStart", 3, 50)]
	[InlineData(typeof(tattooScript), "isTattooFirstStart", 35, 100)]
	[InlineData(typeof(gymreceptionScript), "isReceptionFirstStart", 20, 100)]
	public void FlirtSucceedsFromThePlacesLevelAndTheFirstSuccessPaysAndWinsTheGirl(Type place, string girl, int level, int bonus)
	{
		Place(place);
		// One level below the place's requirement the flirt fails and the failed dialog is shown.
		mainSceneScript.characterLevel = level - 1;
		Game.Call(place, "flirt");
		Assert.EndsWith("_failed(Clone)", Game.Dialog());
		Game.Call(place, "flirtFailed");
		Assert.Equal("gfx/flirt_failed", Game.Sprite("img_flirt_S_F"));
		mainSceneScript.characterLevel = level;
		Game.Call(place, "flirt");
		Assert.Matches(@"^dialogs/flirt/\d+\(Clone\)$", Game.Dialog());

		// flirtSuccess is called twice on purpose: the girl's flag is set to 2 and the bonus is
		// paid once, so money ends at 100 plus one bonus.
		Game.Call(place, "flirtSuccess");
		Game.Call(place, "flirtSuccess");
		Assert.Equal("gfx/flirt_success", Game.Sprite("img_flirt_S_F"));
		Assert.Equal(2, PlayerPrefs.GetInt(girl));
		Assert.Equal((100 + bonus, 100 + bonus), (mainSceneScript.money, PlayerPrefs.GetInt("money")));
	}

	[Fact]
	public void FirstFlirtSuccessUnlocksAnAchievement()
	{
		// The achievement is reported only with the platform activated and googlePlayIn set.
		PlayGamesPlatform.Activate();
		mainSceneScript.googlePlayIn = true;
		Game.Load(typeof(barberSceneScript));
		string output = Game.Output(() => Game.Script<barberSceneScript>().flirtSuccess());
		Assert.Contains("achievement ACHIEVEMENT_ID_PLACEHOLDER 100%", output);
	}

	[Fact]
	public void DialogsArePutIntoTheSceneWithTheirSkins()
	{
		mainSceneScript.cityDialog = "flirt";
		Game.Load(typeof(start_end), typeof(HUDScript), typeof(citySceneScript));
		Assert.Equal("dialogs/city_dialog_flirt(Clone)", Game.Dialog());
		Assert.Equal("skins/city", DialogOnGUI.com.skin.name);
		// Loading the city consumes the pending cityDialog and clears it, so the dialog is not
		// shown again.
		Assert.Equal(string.Empty, mainSceneScript.cityDialog);
		dialogScript.playGymDialog("calf");
		Assert.Equal("dialogs/gym/gym_dialog_calf(Clone)", Game.Dialog());
		dialogScript.playFirst("gym");
		Assert.Equal("dialogs/first/gym(Clone)", Game.Dialog());
		Game.Load(typeof(barberSceneScript));
		Game.Script<barberSceneScript>().setCsajSkin();
		Assert.Equal("skins/csaj", DialogOnGUI.com.skin.name);
	}

	[Theory]
	[InlineData(typeof(barberSceneScript), "barber", "isBarberFirstStart")]
	[InlineData(typeof(dressScript), "dress", "isDressFirstStart")]
	[InlineData(typeof(tattooScript), "tattoo", "isTattooFirstStart")]
	[InlineData(typeof(nutritionScript), "nutrition", "isNutritionFirstStart")]
	[InlineData(typeof(restaurantScript), "restaurant", "isRestaurantFirstStart")]
	[InlineData(typeof(workScript), "work", "isWorkFirstStart")]
	[InlineData(typeof(gymreceptionScript), "gym", "isReceptionFirstStart")]
	public void ANewCharactersFirstVisitToEachPlacePlaysItsDialogOnce(Type place, string dialog, string firstStart)
	{
		// Saving a new character resets the first-start flags, so each place's welcome dialog is
		// due.
		Game.Load(typeof(start_end), typeof(characterCreatorScript));
		Game.Script<characterCreatorScript>().Save();
		Place(place);
		Assert.Equal("dialogs/first/" + dialog + "(Clone)", Game.Dialog());
		// After the first visit the flag is stored as 0, so the second load of the same place
		// shows no dialog.
		Assert.Equal(0, PlayerPrefs.GetInt(firstStart));
		Place(place);
		Assert.Null(Game.Dialog());
	}
}
