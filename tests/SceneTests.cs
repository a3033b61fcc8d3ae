/*
 * Checks the scenes around play: the splash and starting screens, loading the saved game, the
 * character creator and its choices, character drawing by level tier, the black fade and the
 * music. Scenes are loaded through the Game host, frames are stepped to reach timed changes, and
 * results are read from sprite paths, image colours, PlayerPrefs, mainSceneScript statics and the
 * next loaded level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The splash, the starting screen, the saved game, the character creator and drawing, the fades and the music.
public class SceneTests
{
	/// <summary>
	/// Resets the host before every test, since xUnit makes a new instance per test.
	/// </summary>
	public SceneTests() { Game.Reset(); }

	[Fact]
	public void SplashSetsUpTheAdsAndAsksForTheStartingSceneAfterTwoSeconds()
	{
		string output = Game.Output(() => Game.Load(typeof(mainSceneScript), typeof(start_end), typeof(splashSceneScript)));
		Assert.Contains("Airpush: 360 banner", output);
		// After 19 frames no level has been asked for; three more frames reach the starting scene.
		Game.Frames(19);
		Assert.Null(Application.loadedLevelName);
		Game.Frames(3);
		Assert.Equal("startingScene", Application.loadedLevelName);
		Game.Script<splashSceneScript>().startingScene2();
		Assert.Equal("startingScene2", Application.loadedLevelName);
		Game.Script<splashSceneScript>().characterCreator();
		Assert.Equal("characterCreatorScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "characterCreatorScene")]
	[InlineData(1, "cityScene")]
	public void StartingScreenDrawsTheCharacterHidesTheGirlsNotWonAndGoesOnAfterTwentySeconds(int created, string level)
	{
		mainSceneScript.isCreated = created;
		// A flirt flag of 2 marks a won girl, as the flirt tests store; 1 does not, so that girl
		// stays hidden.
		mainSceneScript.isBarberFirstStart = 2;
		mainSceneScript.isWorkFirstStart = 1;
		Game.Load(typeof(startingScript));
		Assert.Equal("character/body/1/body 1", Game.Sprite("img_body"));
		Assert.Equal(1f, Game.Get<Image>("chick1").color.a);
		Assert.Equal(0f, Game.Get<Image>("chick3").color.a);
		Assert.Equal(0f, Game.Get<Image>("chick7_hand").color.a);
		// The starting screen waits past 200 frames, then loads the creator for a new player or
		// the city for a created one.
		Game.Frames(200);
		Assert.Null(Application.loadedLevelName);
		Game.Frames(2);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void SavedGameComesBackFromPlayerPrefs()
	{
		PlayerPrefs.SetInt("isCreated", 1);
		PlayerPrefs.SetInt("money", 250);
		PlayerPrefs.SetInt("xp", 60);
		PlayerPrefs.SetInt("hair", 3);
		PlayerPrefs.SetInt("upperLeftLegTatto", 2);
		PlayerPrefs.SetString("timeRemainingFreeGift", new DateTime(2030, 1, 1).ToBinary().ToString());
		Game.Load(typeof(mainSceneScript));
		Assert.Equal((250, 60, 3, 2), (mainSceneScript.money, mainSceneScript.xp, mainSceneScript.hair, mainSceneScript.upperLeftLegTatto));
		Assert.Equal(new DateTime(2030, 1, 1), mainSceneScript.timeRemainingFreeGift);
	}

	[Fact]
	public void NoSavedGameLeavesTheNewPlayer()
	{
		PlayerPrefs.SetInt("money", 250);
		Game.Load(typeof(mainSceneScript));
		// Without isCreated the saved money is ignored and the new player's 100 stays.
		Assert.Equal(100, mainSceneScript.money);
	}

	[Fact]
	public void CharacterCreatorChangesTheLookAndSaveStartsTheGame()
	{
		Game.Load(typeof(start_end), typeof(characterCreatorScript));
		Game.Script<characterCreatorScript>().nextSkinColor();
		Game.Script<characterCreatorScript>().nextNose();
		Assert.Equal("SKIN COLOR 2", Game.Get<Text>("txt_skinColor").text);
		Assert.Equal("NOSE 2", Game.Get<Text>("txt_nose").text);
		Assert.Equal(loadCharacter.loadSkinColor(2), Game.Get<Image>("img_head").color);
		Assert.Equal("character/body/head/noses/2", Game.Sprite("img_nose"));

		// Save starts the game fresh: xp set to 1500 beforehand still comes out as 0 and money as
		// 100.
		PlayerPrefs.SetInt("xp", 1500);
		Game.Script<characterCreatorScript>().Save();
		Assert.Equal((1, 2, 2, 100, 0), (PlayerPrefs.GetInt("isCreated"), PlayerPrefs.GetInt("skinColor"), PlayerPrefs.GetInt("nose"), PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("xp")));
		ELANNotification gift = Game.Get<ELANNotification>("notification");
		// The free gift is scheduled 1800 seconds, or 30 minutes, ahead; the saved end time falls
		// between 29 and 30 minutes from now.
		Assert.Equal(1800, gift.delay);
		Assert.True(ELANManager.scheduled.ContainsKey(PlayerPrefs.GetInt("notificationIDFreeGift")));
		Assert.InRange(mainSceneScript.timeRemainingFreeGift - DateTime.Now, TimeSpan.FromMinutes(29), TimeSpan.FromMinutes(30));
		Game.Frames(20);
		Assert.Equal("cityScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Each choice cycles through its range: next on the last value gives 1 and prev on 1 gives the
	/// last, for example skin colour 6 to 1.
	/// </summary>
	[Theory]
	[InlineData("nextSkinColor", "skinColor", 6, 1)]
	[InlineData("prevSkinColor", "skinColor", 1, 6)]
	[InlineData("nextEye", "eye", 4, 1)]
	[InlineData("prevEye", "eye", 1, 4)]
	[InlineData("nextEyebrow", "eyeBrow", 4, 1)]
	[InlineData("prevEyebrow", "eyeBrow", 1, 4)]
	[InlineData("nextNose", "nose", 4, 1)]
	[InlineData("prevNose", "nose", 1, 4)]
	[InlineData("nextHair", "hair", 3, 1)]
	[InlineData("prevHair", "hair", 1, 3)]
	[InlineData("nextHairColor", "hairColor", 8, 1)]
	[InlineData("prevHairColor", "hairColor", 1, 8)]
	public void CreatorChoicesWrapRound(string button, string choice, int from, int to)
	{
		Game.Load(typeof(characterCreatorScript));
		var field = typeof(mainSceneScript).GetField(choice);
		field.SetValue(null, from);
		Game.Call(typeof(characterCreatorScript), button);
		Assert.Equal(to, field.GetValue(null));
		// Changing hair colour also sets the eyebrow colour to the same value.
		if (choice == "hairColor") Assert.Equal(to, mainSceneScript.eyeBrowColor);
	}

	[Fact]
	public void CharacterDrawingUsesTheLevelTierTheChoicesAndTheirColours()
	{
		// Level 12 puts the character in body tier 3, and the tattoo sprites end with the tattoo
		// number followed by that tier, as in body23 and upper arm right13.
		loadCharacter.LoadCharacter(12, 3, 2, 4, 1, 5, 1, 1, 4, 1, 2, 3, 1, 6, 1, 7, 2, 0, 0, 1, 0, 0, 0, 0, 0, "");
		Assert.Equal("character/body/3/body 3", Game.Sprite("img_body"));
		Assert.Equal(loadCharacter.loadSkinColor(3), Game.Get<Image>("img_body").color);
		Assert.Equal("character/body/head/hairs/2", Game.Sprite("img_hair"));
		Assert.Equal(loadCharacter.loadHairColor(4), Game.Get<Image>("img_hair").color);
		Assert.Equal("character/clothing/tops/2/3/body", Game.Sprite("img_body_clothes"));
		Assert.Equal(loadCharacter.loadDressColor(3), Game.Get<Image>("img_body_clothes").color);
		Assert.Equal(loadCharacter.loadDressColor(6), Game.Get<Image>("img_boxer").color);
		Assert.Equal("character/tattoo/body/body23", Game.Sprite("img_body_tattoo"));
		Assert.Equal("character/tattoo/upper arm right/upper arm right13", Game.Sprite("img_upper_arm_right_tattoo"));
		Assert.Equal("character/tattoo/blank", Game.Sprite("img_upper_arm_left_tattoo"));
	}

	/// <summary>
	/// Tier boundaries are inclusive: 4 is tier 1, 5 tier 2, 12 tier 3, 28 tier 4 and 40 tier 5.
	/// </summary>
	[Theory]
	[InlineData(4, 1)]
	[InlineData(5, 2)]
	[InlineData(11, 2)]
	[InlineData(12, 3)]
	[InlineData(27, 3)]
	[InlineData(28, 4)]
	[InlineData(39, 4)]
	[InlineData(40, 5)]
	public void LevelTiersStartAtFiveTwelveTwentyEightAndForty(int level, int tier)
	{
		mainSceneScript.characterLevel = level;
		mainSceneScript.bodyTatto = 1;
		loadCharacter.LoadFullCharacter();
		Assert.Equal("character/body/" + tier + "/body " + tier, Game.Sprite("img_body"));
		// A body tattoo is drawn only from tier 3 upward; below that the blank sprite is used.
		Assert.Equal(tier > 2 ? "character/tattoo/body/body1" + tier : "character/tattoo/blank", Game.Sprite("img_body_tattoo"));
	}

	[Fact]
	public void FadesInAtStartOutBeforeTheLevelAndDimsForTheSettings()
	{
		Game.Load(typeof(start_end));
		Image black = Game.Get<Image>("img_black_public");
		Game.Frames(11);
		Assert.Equal(0f, black.color.a);
		// Once faded in, the black image is clear and moved out of view to (0, 2000).
		Assert.Equal((0f, 2000f), Game.At("img_black_public"));
		start_end.Settings(false);
		Game.Frames(10);
		// Opening the settings dims the screen to half alpha, and closing them clears it again.
		Assert.Equal(0.5f, black.color.a);
		start_end.Settings(true);
		Game.Frames(10);
		Assert.Equal(0f, black.color.a);
		start_end.Ending("gymScene");
		Game.Frames(10);
		// Ending fades out first, so the level is loaded after between 10 and 20 frames.
		Assert.Null(Application.loadedLevelName);
		Game.Frames(10);
		Assert.Equal("gymScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void MusicPlaysWhenSoundIsOnAndIsKeptAcrossScenes(int sound, bool playing)
	{
		mainSceneScript.sound = sound;
		string output = Game.Output(() => Game.Load(typeof(music)));
		Assert.Equal(playing, output.Contains("AudioSource: music1 playing"));
		// After a frame the music object is kept when another scene is loaded, so music1 is still
		// found.
		Game.Frames(1);
		Game.Load(typeof(HUDScript));
		Assert.True(Game.InScene("music1"));
	}
}
