/*
 * Plays the gym scenes and their training minigames through Game. The tests check the scenes each
 * one leads to, the reps or seconds counted, the dialogs, and the result applied at the end. Each
 * test starts from a reset game, where energy and money are 100 and XP is 0. An exercise is played
 * by calling the methods its buttons or slider call and running frames between them. Results are
 * read back from texts, positions, animation speeds and PlayerPrefs.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The gym: reception, the choice of exercise, the training minigames, their end, the dumbbells and the rep counter.
public class GymTests
{
	public GymTests() { Game.Reset(); }

	/// <summary>
	/// An exercise scene holds the shared scripts, the training end and the exercise itself,
	/// started in this order.
	/// </summary>
	static void Training(Type training) { Game.Load(typeof(start_end), typeof(HUDScript), typeof(trainingEndScript), training); }

	static string Shown(string text) { return Game.Get<Text>(text).text; }

	[Fact]
	public void ReceptionLeadsIntoTheGym()
	{
		Game.Load(typeof(start_end), typeof(HUDScript), typeof(gymreceptionScript));
		Game.Script<gymreceptionScript>().loadGYM();
		Game.Frames(20);
		Assert.Equal("gymmainScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, "scottScene")]
	[InlineData(2, "chestScene")]
	[InlineData(3, "runningScene")]
	[InlineData(4, "bicycleScene")]
	[InlineData(5, "bicepsScene")]
	[InlineData(6, "squatScene")]
	[InlineData(7, "abs1Scene")]
	[InlineData(8, "calfScene")]
	[InlineData(9, "shoulderScene")]
	public void GymLeadsEachExerciseToItsScene(int exercise, string level)
	{
		// Level 30 is high enough for every exercise; leaving for any of them clears handOpen.
		mainSceneScript.characterLevel = 30;
		Game.Load(typeof(start_end), typeof(gymmainScript));
		Game.Script<gymmainScript>().training(exercise);
		Game.Frames(20);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.False(mainSceneScript.handOpen);
	}

	[Fact]
	public void GymExitLeadsToTheCityUnlessADialogIsOpen()
	{
		mainSceneScript.energy = 19;
		Game.Load(typeof(start_end), typeof(gymmainScript));
		gymmainScript gym = Game.Script<gymmainScript>();
		// With energy at 19, choosing exercise 2 brings imgInfo to (0, 0) instead of leaving, and
		// Exit does nothing until hide_info has closed it.
		gym.training(2);
		Assert.Equal((0f, 0f), Game.At("imgInfo"));
		gym.Exit();
		Game.Frames(20);
		Assert.Null(Application.loadedLevelName);
		gym.hide_info();
		gym.Exit();
		Game.Frames(20);
		Assert.Equal("cityScene", Application.loadedLevelName);
	}

	[Fact]
	public void AFourthSameExerciseInARowShowsTheNotice()
	{
		Game.Load(typeof(start_end), typeof(gymmainScript));
		Game.Script<gymmainScript>().hide_3times();
		for (int i = 0; i < 3; i++) Game.Script<gymmainScript>().training(5);
		// Three choices of the same exercise leave img_3time at (0, 2000); the fourth brings it to
		// (0, 0) and keeps img_exit away.
		Assert.Equal((0f, 2000f), Game.At("img_3time"));
		Game.Script<gymmainScript>().training(5);
		Assert.Equal((0f, 0f), Game.At("img_3time"));
		Assert.Equal((0f, 2000f), Game.At("img_exit"));
	}

	[Theory]
	[InlineData(1, 5, "scott")]
	[InlineData(9, 12, "shoulder")]
	[InlineData(4, 18, "bycicle")]
	[InlineData(8, 30, "calf")]
	public void LockedExercisesGiveADialogBelowTheirLevel(int exercise, int level, string dialog)
	{
		// Each exercise is tried one level below its own: 5 for exercise 1, 12 for 9, 18 for 4 and
		// 30 for 8.
		mainSceneScript.characterLevel = level - 1;
		Game.Load(typeof(start_end), typeof(gymmainScript));
		Game.Script<gymmainScript>().training(exercise);
		Game.Frames(20);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal("dialogs/gym/gym_dialog_" + dialog + "(Clone)", Game.Dialog());
	}

	[Theory]
	[InlineData(typeof(bicepsScript), "anim_biceps")]
	[InlineData(typeof(calfScript), "anim_calf")]
	[InlineData(typeof(chestScript), "anim_chest")]
	[InlineData(typeof(scottScript), "anim_scott")]
	[InlineData(typeof(shoulderScript), "anim_shoulder")]
	public void TapsPushTheWeightUpEachTopIsAHeavierRepAndTheDropEndsIt(Type training, string clip)
	{
		Training(training);
		// Seven taps and one frame make the first rep and set the clip's speed below -0.2, so the
		// clip plays backward.
		for (int i = 0; i < 7; i++) Game.Call(training, "buttonPress");
		Game.Frames(1);
		Assert.Equal("1 REP", Shown("txt_repeats"));
		Assert.True(Game.Get<Animation>(training.Name)[clip].speed < -0.2f);
		Assert.Equal((0f, 2000f), Game.At("img_trainingEnd_puplic"));
		// Left alone for six seconds, the exercise ends and the end panel comes to (0, 0): one rep
		// costs 1 energy and gives 1 XP, and money stays at 100.
		Game.Frames(60);
		Assert.Equal((0f, 0f), Game.At("img_trainingEnd_puplic"));
		Assert.Equal((99, 1, 100), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("xp"), mainSceneScript.money));
	}

	[Fact]
	public void SquatTapWhileTheArrowIsHighIsAFasterRepAndATapElsewhereEndsIt()
	{
		Training(typeof(squatScript));
		squatScript squat = Game.Script<squatScript>();
		squat.buttonPress();
		Game.Frames(1);
		// This is the arrow's y step over one frame before the first rep.
		float before = Game.At("img_meter_nyil").Item2;
		Game.Frames(1);
		float slowStep = Game.At("img_meter_nyil").Item2 - before;
		Game.Frames(40);
		// A tap forty frames later, while the arrow is high, counts the rep; the step measured
		// afterwards is larger.
		squat.buttonPress();
		Assert.Equal("1 REP", Shown("txt_repeats"));
		Game.Frames(1);
		before = Game.At("img_meter_nyil").Item2;
		Game.Frames(1);
		Assert.True(Game.At("img_meter_nyil").Item2 - before > slowStep);
		// Another tap right away is not while the arrow is high, so it ends the exercise with one
		// rep: 99 energy and 1 XP.
		squat.buttonPress();
		Assert.Equal((99, 1), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("xp")));
	}

	// Plays the exercise: the player's move before each of the first frames, then the exercise left alone in
	// frames of that many seconds until it has run down; gives the seconds it lasted.
	static int PlayThenLeave(Type training, int frames, Action<int> move, float frameSeconds)
	{
		// The game is reset here as well, since each test plays the exercise twice.
		Game.Reset();
		Training(training);
		for (int i = 0; i < frames; i++)
		{
			move(i);
			Game.Frames(1);
		}
		// The moving frames are 0.1 s each, so the counter shows whole seconds: 45 frames give "4
		// SEC" and 25 give "2 SEC".
		Assert.Equal(frames / 10 + " SEC", Shown("txt_repeats"));
		// The exercise is left alone for 200 s of game time: 2000 frames at 0.1 s or 10000 at 0.02
		// s.
		Game.Frames((int)(200 / frameSeconds), frameSeconds);
		return int.Parse(Shown("txt_repeats").Split(' ')[0]);
	}

	[Fact]
	public void RunningKeepsThePaceWithTwoButtonsAndTheSecondsAreTheResult()
	{
		Action<int> press = i =>
		{
			if (i == 0) Game.Script<runningScript>().button1Press();
			// Both buttons are pressed on the first frame; after that button1 and button2 are
			// pressed by turns.
			if (i % 2 == 0) Game.Script<runningScript>().button2Press(); else Game.Script<runningScript>().button1Press();
		};
		int seconds = PlayThenLeave(typeof(runningScript), 45, press, 0.1f);
		// One XP is gained and one energy spent per four whole seconds; for example, 9 s give 2 XP
		// and leave 98 energy.
		Assert.Equal((100 - seconds / 4, seconds / 4), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("xp")));
		Assert.True(seconds > 4);
		// Left alone in shorter frames, the result is expected to differ by at most a second, so
		// the run-down must go by time, not by frame count.
		Assert.InRange(PlayThenLeave(typeof(runningScript), 45, press, 0.02f), seconds - 1, seconds + 1);
	}

	[Theory]
	[InlineData(typeof(abs1Script), 3)]
	[InlineData(typeof(bicycleScript), 5)]
	public void SlidingUpAndDownKeepsGoingAndTheSecondsAreTheResult(Type training, int secondsAnXP)
	{
		Action<int> slide = i =>
		{
			Game.Get<Slider>("slider").value = i % 2 == 0 ? 0.9f : 0.1f;
			// valueChange is called by hand, as the slider's own event would call it.
			Game.Call(training, "valueChange");
		};
		int seconds = PlayThenLeave(training, 25, slide, 0.1f);
		// abs1Script gives one XP per 3 seconds and bicycleScript one per 5; 7 seconds give 2 XP
		// and 1 XP respectively.
		Assert.Equal((100 - seconds / secondsAnXP, seconds / secondsAnXP), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("xp")));
		Assert.True(seconds > 2);
		Assert.InRange(PlayThenLeave(training, 25, slide, 0.02f), seconds - 1, seconds + 1);
	}

	[Theory]
	[InlineData(1, "img_suly1_bal img_suly2_bal img_suly1_jobb img_suly2_jobb")]
	[InlineData(5, "img_suly1_bal img_suly3_bal img_suly1_jobb img_suly3_jobb")]
	[InlineData(12, "img_suly2_bal img_suly3_bal img_suly2_jobb img_suly3_jobb")]
	[InlineData(28, "img_suly3_bal img_suly3_jobb")]
	[InlineData(40, "")]
	public void DumbbellsMatchTheLevelTier(int level, string hidden)
	{
		mainSceneScript.characterLevel = level;
		Game.Load(typeof(sulyzoScript));
		// Alpha 1 shows a dumbbell and 0 hides it. On each side, level 1 shows only img_suly3,
		// level 5 only img_suly2, level 12 only img_suly1, level 28 img_suly1 and img_suly2, and
		// level 40 all three.
		foreach (string weight in new[] { "img_suly1_bal", "img_suly2_bal", "img_suly3_bal", "img_suly1_jobb", "img_suly2_jobb", "img_suly3_jobb" })
			Assert.Equal(hidden.Contains(weight) ? 0f : 1f, Game.Get<Image>(weight).color.a);
	}

	[Fact]
	public void TrainingEndAppliesTheResultShowsItAndTheLevelUpAndGoesBackToTheGym()
	{
		// The platform is activated and marked signed in without loading the city, so the first
		// training's achievement gets reported.
		PlayGamesPlatform.Activate();
		mainSceneScript.googlePlayIn = true;
		Game.Load(typeof(start_end), typeof(HUDScript), typeof(trainingEndScript));
		string output = Game.Output(() => trainingEndScript.TrainingEnd(-10, 50, 2));
		Assert.Contains("achievement ACHIEVEMENT_ID_FIRST_TRAINING", output);
		// -10 energy, 50 XP and 2 money are applied to 100 energy, 0 XP and 100 money;
		// firstTraingGoogle reads 0 afterwards.
		Assert.Equal((90, 50, 102, 0), (PlayerPrefs.GetInt("energy"), PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("firstTraingGoogle")));
		Assert.Equal(("-10% ENERGY", "+50 XP", "+2$"), (Shown("txt_trainingEnergy_puplic"), Shown("txt_trainingXP_puplic"), Shown("txt_trainingMoney_puplic")));
		Assert.Equal((0f, 0f), Game.At("img_trainingEnd_puplic"));
		Game.Script<trainingEndScript>().Exit();
		// 50 XP reaches level 2, so the first Exit shows the level-up panel instead of leaving and
		// clears levelUp; the second Exit leads back to gymmainScene.
		Game.Frames(100);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal((0f, 0f), Game.At("img_levelUp_puplic"));
		Assert.False(trainingEndScript.levelUp);
		Game.Script<trainingEndScript>().Exit();
		Game.Frames(20);
		Assert.Equal("gymmainScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Each row applies TrainingEnd(-10, 10, 2). Nutrition 1 doubles the XP to 20, 5 doubles the
	/// money to 4, 3 halves the energy cost to -5, and 4 doubles the XP. Each use takes one from
	/// the quantity, and the last use clears both values to 0.
	/// </summary>
	[Theory]
	[InlineData(1, 3, -10, 20, 2, 1, 2)]
	[InlineData(5, 8, -10, 10, 4, 5, 7)]
	[InlineData(3, 3, -5, 10, 2, 3, 2)]
	[InlineData(4, 1, -10, 20, 2, 0, 0)]
	public void ASupplementDoublesItsFigureOrHalvesTheEnergyAndCountsDown(int nutrition, int quantity, int energy, int xp, int money, int nutritionLeft, int quantityLeft)
	{
		mainSceneScript.nutrition = nutrition;
		mainSceneScript.nutrition_quantity = quantity;
		Game.Load(typeof(HUDScript), typeof(trainingEndScript));
		trainingEndScript.TrainingEnd(-10, 10, 2);
		Assert.Equal((100 + energy, xp, 100 + money), (mainSceneScript.energy, mainSceneScript.xp, mainSceneScript.money));
		Assert.Equal((nutritionLeft, quantityLeft), (PlayerPrefs.GetInt("nutrition"), PlayerPrefs.GetInt("nutrition_quantity")));
	}

	[Fact]
	public void RepCounterCountsARepeatWhenTheRotationGoesHighThenLow()
	{
		Game.Load(typeof(animPosScript));
		animPosScript counter = Game.Script<animPosScript>();
		counter.setRotation(0.9f);
		// setRotation sets the clip's speed to the value given.
		Assert.Equal(0.9f, Game.Get<Animation>("animPosScript")["ani"].speed);
		Game.Frames(1);
		counter.setRotation(0.1f);
		Game.Frames(2);
		Assert.Equal(1, counter.repeat);
		counter.setRotation(0.5f);
		Game.Frames(1);
		counter.setRotation(0.1f);
		Game.Frames(1);
		// High then low counts one repeat; going from 0.5 to low counts none, so 0.5 is not high
		// enough.
		Assert.Equal(1, counter.repeat);
	}
}
