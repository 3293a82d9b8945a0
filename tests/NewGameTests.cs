/*
 * New-game tests that go from the main menu into the survival scene. They check what the menu
 * stores in PlayerPrefs and what the scenario sets up: counts, location, starting gear, save files
 * and analytics. Count reads the MultipleRemaining count of a scene object by name. Further tests
 * cover when an ad is shown before the scene loads, and the timed intro of the default scenario.
 */
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class NewGameTests : GameTest
{
	static MultipleRemaining Count(string name)
	{
		return Engine.Find(name).GetComponent<MultipleRemaining>();
	}

	[Fact]
	public void TheMainMenuSetsUpTheGameAndLoadsTheSurvivalScene()
	{
		BootToMainMenu();
		List<string> heard = new List<string>();
		Messenger.AddListener("LoadingNextScene", () => heard.Add("LoadingNextScene"));
		Engine.Press("newGame", "SelectDifficultyTough");
		Engine.Press("newGame", "HitMainMenuButtonNewGameLostWoods");
		Engine.Press("startingGear", "SetActive", "true");
		Engine.Step();
		Assert.Equal("NONE", TextOf("primaryGearName"));
		// The gear choices wrap around. Going back from NONE reaches RANDOM, and two steps forward
		// from RANDOM pass NONE and land on Outdoor Knife.
		Engine.Press("primaryGear", "PreviousStartingGear");
		Engine.Step();
		Assert.Equal("RANDOM", TextOf("primaryGearName"));
		Engine.Press("primaryGear", "NextStartingGear");
		Engine.Press("primaryGear", "NextStartingGear");
		Engine.Press("primaryGear", "SaveStartingGearToPlayerPrefs");
		Engine.Press("secondaryGear", "SetPlayerSelectedStartingGearNone");

		// Tough difficulty is stored as the SURVIVOR level, and the LostWoods button is stored as
		// the LOST_HIKER scenario id.
		Assert.Equal(1, PlayerPrefs.GetInt(GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED));
		Assert.Equal(ScenarioHandler.SCENARIO_ID_LOST_HIKER, PlayerPrefs.GetInt(GameStateHandler.PLAYERPREFS_NEWGAMESCENARIO_ID));
		Assert.Equal(GameDifficulty.DIFFICULTY_LEVEL_SURVIVOR, PlayerPrefs.GetInt(GameStateHandler.PLAYERPREFS_STARTING_DIFFICULTY));
		Assert.Equal("Outdoor Knife", PlayerPrefs.GetString("player_startgear_one"));
		Assert.Equal("None", PlayerPrefs.GetString("player_startgear_two"));

		Engine.Press("play", "NewGameGoToSurvivalScene");
		// The loading screen turns on at once when the button is pressed, but the scene is not
		// switched yet.
		Assert.True(Engine.Find("loading").activeSelf);
		Assert.Equal(new[] { "LoadingNextScene" }, heard);
		// Starting a new game shows no ad.
		Assert.Empty(Ads.Shown);
		// The scene switch happens only after a short delay; 0.6 seconds plus a Step is enough.
		Engine.RunSeconds(0.6f);
		Engine.Step();
		Assert.Equal("survival", Engine.CurrentScene);
	}

	[Fact]
	public void AnAdIsShownBeforeTheSurvivalSceneOnlyWhenItIsTimeAndOneIsReady()
	{
		StartNewGame();
		Engine.Press("currentPlayer", "TempReloadScene");
		Engine.Step();
		AdsFrequencyHandler frequency = Engine.Find("ads").GetComponent<AdsFrequencyHandler>();
		// The ad interval is cut to 1 second and restarted, so running 1.5 seconds makes an ad
		// due. MakeReady then provides one that will finish.
		frequency.secondsBetweenAds = 1f;
		frequency.ResetAdTimer();
		Engine.RunSeconds(1.5f);
		Ads.MakeReady(ShowResult.Finished);

		Engine.Press("play", "ContinueGoToSurvivalScene");
		Engine.RunSeconds(0.6f);
		Engine.Step();

		Assert.Equal(new[] { "continueGameVideo" }, Ads.Shown);
		Assert.Equal("survival", Engine.CurrentScene);
		// Showing the ad restarts the interval, so another ad is not yet due.
		Assert.False(frequency.ShouldWeShowAdsYet());
	}

	[Fact]
	public void ANewCamperGameStartsTheChosenScenarioWithItsGearAndSavesIt()
	{
		BootToMainMenu();
		// One step forward from the default NONE selects Outdoor Knife, which the new game then
		// hands out.
		Engine.Press("primaryGear", "NextStartingGear");
		Engine.Press("primaryGear", "SaveStartingGearToPlayerPrefs");
		StartNewGame("SelectDifficultyEasy", "HitMainMenuButtonNewGameLostWoods");
		Engine.Step();

		GameStateHandler gamestate = Engine.Find("gamestate").GetComponent<GameStateHandler>();
		Assert.Equal(GameStateHandler.GAMESTATE_PLAYING, gamestate.playState);
		Assert.Equal("DIFFICULTY:CAMPER", TextOf("difficulty"));
		Assert.Equal("CANOE RIVER", gamestate.scenarioHandler.GetCurrentScenarioName());
		Assert.True(Engine.Find("CANOE RIVER background").activeSelf);
		Assert.Equal("Capsized Canoe", gamestate.scenarioHandler.GetCurrentLocationName());
		// Exactly one of the five animal counts is 1, whichever animal the scenario picked.
		Assert.Equal(1, Count("Rabbit").GetRemainingCount() + Count("Deer").GetRemainingCount() + Count("Moose").GetRemainingCount() + Count("Snake").GetRemainingCount() + Count("Bear").GetRemainingCount());
		Assert.Equal(1, Count("Shelter_Spot").GetRemainingCount());
		Assert.Equal(1, Count("Open_Wound").GetRemainingCount());
		Assert.Equal(20, Count("Miles_From_Safety").GetRemainingCount());
		Assert.Equal(20, Count("Next_Great_Location_Miles").GetRemainingCount());
		Assert.Equal(10, Count("Miles_To_Great_Location").GetRemainingCount());
		Assert.Equal("Follow the river to the village.", TextOf("objective"));
		Assert.Equal("CANOE RIVER\nCANOE RIVER / FOLLOW THE RIVER TO THE VILLAGE.", TextOf("notificationText"));
		Assert.Equal("Outdoor Knife", TextOf("primaryGearName"));
		Assert.Equal(1, Count("Outdoor Knife").GetRemainingCount());
		Assert.Equal(3, Count("Bandages").GetRemainingCount());
		// Starting gear is placed under the survivorGear object.
		Assert.Same(Engine.Find("survivorGear").transform, Count("Outdoor Knife").transform.parent);
		Assert.Contains(StandIn.Analytics.Events, e => e.name == "BegunNewGame" && (string)e.data["scenario"] == "CANOE RIVER");
		// A new game is saved straight away, writing both the game-state and the counts file for
		// slot 3.
		Assert.True(File.Exists(DataFile("p3_gamestate.dat")));
		Assert.True(File.Exists(DataFile("p3_multipleremaining.dat")));
		Assert.True(gamestate.autoSaveIsEnabled);
		Assert.False(Engine.Find("failedToLoad").activeSelf);
		Assert.Equal("CANOE RIVER\nCANOE RIVER / Follow the river to the village.", TextOf("dialogue"));
	}

	[Fact]
	public void OnSurvivorDifficultyTheAIDirectorAddsAnInjuryAndMiles()
	{
		StartNewGame("SelectDifficultyTough", "HitMainMenuButtonNewGameMountain");

		Assert.Equal("DIFFICULTY:SURVIVOR", TextOf("difficulty"));
		Assert.Equal(1, Count("Leg_Injury").GetRemainingCount());
		int miles = Count("Miles_From_Safety").GetRemainingCount();
		// Miles follow (35 + d) * 2 with d from 0 to 9, so any value from 70 to 88 is accepted.
		Assert.InRange(miles, (35 + 0) * 2, (35 + 9) * 2);
		// On this difficulty the distance to the next great location is 20, not the camper value
		// of 10.
		Assert.Equal(20, Count("Miles_To_Great_Location").GetRemainingCount());
		Assert.Equal(2, Count("Bandages").GetRemainingCount());
	}

	[Fact]
	public void PikeLakePlaysItsOwnIntro()
	{
		StartNewGame();
		Assert.True(Engine.Find("carWipers").GetComponent<AudioSource>().isPlaying);
		// The intro dialogue is still empty at the start and appears after 4.5 seconds.
		Assert.Equal(string.Empty, TextOf("dialogue"));
		Engine.RunSeconds(4.5f);
		Assert.Equal("在这种天气开车去派克湖也许不是最好的主意。", TextOf("dialogue"));
		Assert.InRange(Count("Rain").GetRemainingCount(), 150, 180);
		Engine.RunSeconds(11f);
		// By 15.5 seconds in, the wiper sound has stopped.
		Assert.False(Engine.Find("carWipers").GetComponent<AudioSource>().isPlaying);
	}
}
