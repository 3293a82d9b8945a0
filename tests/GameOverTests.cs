/*
 * Checks each way a game ends: starving through repeated passing out, thirst, a fatal infection,
 * and collapse after heavy work. It also checks what a game over records. Tests push a count to
 * its limit and pass time or frames, then read the perish screen, the game state's reason, events,
 * analytics and the high score file in the test's own data folder. The last two tests read high
 * scores back through the main menu, one of them from an older XML file written before boot.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
	readonly List<string> heard = new List<string>();

	[Fact]
	public void StarvingThreeDaysPassesTheSurvivorOutUntilTheThirdTimeEndsTheGame()
	{
		StartPausedGame();
		Messenger.AddListener("RecoveredFromPassingOut", () => heard.Add("RecoveredFromPassingOut"));
		// Three days without food make the next hour pass the survivor out: the passed-out count
		// goes to 1 and the days to 2.
		Stat("Days_Without_Food").SetRemainingCountTo(3);
		clock.increaseMinutes(60);
		Assert.Equal(1, Stat("Passed_Out_Count").GetRemainingCount());
		Assert.Equal(2, Stat("Days_Without_Food").GetRemainingCount());
		Assert.True(Engine.Find("cutscene").activeSelf);
		int condition = Stat("Condition").GetRemainingCount();
		// passing out cuts the intro's pending lines short
		Engine.RunSeconds(10.7f);
		Assert.Equal(string.Empty, TextOf("dialogue"));
		Engine.RunSeconds(2.3f);
		Assert.Equal(new[] { "RecoveredFromPassingOut" }, heard);
		// About 13 seconds later the recovery event has fired once and condition is 1 higher.
		Assert.Equal(condition + 1, Stat("Condition").GetRemainingCount());

		// With two blackouts already counted, a third ends the game by starvation.
		Stat("Passed_Out_Count").SetRemainingCountTo(2);
		Stat("Days_Without_Food").SetRemainingCountTo(3);
		clock.increaseMinutes(4 * GameTimeTicks.MINUTES_PER_HOUR);
		Engine.RunSeconds(11f);
		GameStateHandler gamestate = Engine.Find("gamestate").GetComponent<GameStateHandler>();
		Assert.Equal(GameStateHandler.GAMEOVER_LOST_BY_STARVATION, gamestate.GetGameOverReason());
		Assert.True(Engine.Find("perishScreen").activeSelf);
		Assert.StartsWith("After 0 ", TextOf("perished4"));
	}

	[Fact]
	public void ThirstEndsTheGameAfterSecondsAtZeroRecordingTheReasonTheScoreAndTheAnalytics()
	{
		Messenger.AddListener("AchievementPerishedByDehydration", () => heard.Add("AchievementPerishedByDehydration"));
		StartPausedGame();
		Stat("Hydration").SetRemainingCountTo(0);
		Engine.RunSeconds(10f);
		// Ten seconds at zero hydration vibrate once but do not yet end the game.
		Assert.Equal(1, Engine.Vibrations);
		Assert.False(Engine.Find("perishScreen").activeSelf);
		// time passing in large steps brings the end closer
		clock.increaseMinutes(30);
		Engine.RunSeconds(1f);
		Engine.Step();

		Assert.True(Engine.Find("perishScreen").activeSelf);
		Assert.Equal("THIRST SHUT DOWN YOUR BODY.", TextOf("perished1"));
		GameStateHandler gamestate = Engine.Find("gamestate").GetComponent<GameStateHandler>();
		Assert.True(gamestate.LostBecauseOfDehydration());
		Assert.Equal(new[] { "AchievementPerishedByDehydration" }, heard);
		// The easy pick is recorded in analytics as CAMPER.
		Assert.Contains(Analytics.Events, e => e.Item1 == "GameOverLostByDehydration" && (string)e.Item2["difficulty"] == "CAMPER");
		// The game over writes the high score file into this test's data folder.
		Assert.True(System.IO.File.Exists(DataFile("p3_highscore.dat")));
	}

	[Fact]
	public void AnInfectionLeftADayIsAFatalWoundAndHeavyWorkWithoutFoodOrWarmthCollapses()
	{
		Messenger.AddListener("AchievementPerishedByFatalWound", () => heard.Add("AchievementPerishedByFatalWound"));
		Messenger.AddListener("PassedOutDueHeavyWork", () => heard.Add("PassedOutDueHeavyWork"));
		StartPausedGame();
		// Even at odds of 100, the two broadcasts together raise a single collapse event, as the
		// exact list below shows.
		Engine.Find("heavyWork").GetComponent<PassingOutHandler>().oddsOfCollapsing = 100;
		Messenger.Broadcast("CompletedHeavyWork");
		Stat("Body_Heat").SetRemainingCountTo(100);
		Messenger.Broadcast("CompletedHeavyWork");
		Assert.True(Engine.Find("collapsed").activeSelf);

		// An infection of 24 ends the game as a fatal wound within two frames, and the perish text
		// is set one frame later.
		Stat("Wound_Infection").SetRemainingCountTo(24);
		Engine.Step();
		Engine.Step();
		Assert.Equal(new[] { "PassedOutDueHeavyWork", "AchievementPerishedByFatalWound" }, heard);
		Assert.Contains(Analytics.Events, e => e.Item1 == "GameOverLostByInjuries");
		Engine.Step();
		Assert.StartsWith("After 0 days and 0 miles of travel, fatal injuries", TextOf("perished2"));
	}

	[Fact]
	public void EachGameOverAddsAHighScoreThatTheMainMenuListsWithTheSurvivalRating()
	{
		BootToMainMenu();
		Engine.Press("player", "SelectLocalPlayerMale");
		// Each scenario is lost once to thirst, then the scene is reloaded with TempReloadScene
		// and a frame.
		foreach (string scenario in new[] { "HitMainMenuButtonNewGameCampingTrip", "HitMainMenuButtonNewGameLostWoods" })
		{
			StartPausedGame(scenario);
			Stat("Hydration").SetRemainingCountTo(0);
			Engine.RunSeconds(10f);
			clock.increaseMinutes(30);
			Engine.RunSeconds(1f);
			Engine.Step();
			Engine.Press("currentPlayer", "TempReloadScene");
			Engine.Step();
		}
		Engine.Press("highscoresScreen", "SetActive", "true");
		Engine.Step();

		// Each scenario's thirst loss fills its own loss slot, at 10 and at 20 miles to safety,
		// and no win slot is filled.
		Assert.Equal("10 MILES TO SAFETY", TextOf("score1001_10_loss"));
		Assert.Equal("20 MILES TO SAFETY", TextOf("score1002_10_loss"));
		Assert.Equal("---", TextOf("score1001_10_win"));
		Assert.StartsWith("highscore slots filled: 2 ", TextOf("highscoreSlots"));
		Assert.Equal("2.0", TextOf("survivalRatingScore"));
	}

	[Fact]
	public void ALegacyHighScoreIsListedInTheSlotItWasMergedInto()
	{
		System.IO.Directory.CreateDirectory(dataPath);
		using (System.IO.FileStream file = System.IO.File.Create(DataFile("score_local_2.dat")))
		{
			// Player 2's score file is written before boot as an XML list holding one lost-hiker
			// score at camper difficulty, 7 miles from safety.
			new System.Xml.Serialization.XmlSerializer(typeof(List<Highscore>)).Serialize(file, new List<Highscore> { new Highscore { scenarioId = ScenarioHandler.SCENARIO_ID_LOST_HIKER, difficulty = GameDifficulty.DIFFICULTY_LEVEL_CAMPER, score_miles_from_safety = 7 } });
		}
		BootToMainMenu();
		Engine.Press("profiles", "SelectPlayer2");
		Engine.Press("highscoresScreen", "SetActive", "true");
		Engine.Step();

		// The score is listed under score1002, while score1001 shows "---".
		Assert.Equal("7 MILES TO SAFETY", TextOf("score1002_10_loss"));
		Assert.Equal("---", TextOf("score1001_10_loss"));
	}
}
