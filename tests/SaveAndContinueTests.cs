/*
 * Save and continue tests for slot 3. They check when the game is saved, that continuing restores
 * the saved state, and how bad or finished saves are handled. SavedGameState reads
 * p3_gamestate.dat back through SavePacketBinder. Save writes a changed packet over it. Continue
 * presses the two continue buttons and waits for the scene to load. Count and GameState find scene
 * objects by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using StandIn;
using UnityEngine;
using Xunit;

public class SaveAndContinueTests : GameTest
{
	static MultipleRemaining Count(string name)
	{
		return Engine.Find(name).GetComponent<MultipleRemaining>();
	}

	static GameStateHandler GameState()
	{
		return Engine.Find("gamestate").GetComponent<GameStateHandler>();
	}

	GameStatePacket SavedGameState()
	{
		BinaryFormatter bf = new BinaryFormatter();
		// The binder is set on the reading side only; Save writes with a plain formatter.
		bf.Binder = new SavePacketBinder();
		using (FileStream file = File.OpenRead(DataFile("p3_gamestate.dat")))
		{
			return (GameStatePacket)bf.Deserialize(file);
		}
	}

	void Continue()
	{
		Engine.Press("continueGame", "ContinueExistingGame");
		Engine.Press("play", "ContinueGoToSurvivalScene");
		Engine.RunSeconds(0.6f);
		Engine.Step();
	}

	[Fact]
	public void TheGameSavesItselfEveryFewSecondsAndWhenPausedOrQuit()
	{
		StartNewGame();
		GameStateHandler gamestate = GameState();
		gamestate.secondsBetweenAutoSaves = 5f;
		// The next autosave is moved to 5 seconds from now, so running 5.5 seconds crosses it
		// exactly once.
		gamestate.nextAutoSaveTime = Time.time + 5f;
		Count("Miles_Traveled").SetRemainingCountTo(7);
		Engine.RunSeconds(5.5f);
		Assert.Equal(7, SavedGameState().milesTraveled);

		// a paused or quit program may run no other frame: the save is written at once
		Count("Miles_Traveled").SetRemainingCountTo(9);
		Engine.Pause(true);
		Assert.Equal(9, SavedGameState().milesTraveled);

		Engine.Pause(false);
		Count("Miles_Traveled").SetRemainingCountTo(11);
		Engine.Quit();
		// Quitting saves at once, like pausing does.
		Assert.Equal(11, SavedGameState().milesTraveled);
	}

	[Fact]
	public void ContinuingRestoresTheSavedGameAndItsCounts()
	{
		StartNewGame("SelectDifficultyTough", "HitMainMenuButtonNewGameLostWoods");
		Count("Miles_Traveled").SetRemainingCountTo(12);
		Count("Lake Water").SetRemainingCountTo(5);
		// Moves the game forward exactly one day, and records the minute of day to compare after
		// loading.
		Engine.Find("gametime").GetComponent<GameTimeTicks>().increaseMinutes(GameTimeTicks.MINUTES_PER_DAY);
		int minute = Count("Minute_Of_Day").GetRemainingCount();
		GameState().DoAutoSaveGame();
		Engine.Step();
		// The save is made directly, and two steps let it finish.
		Engine.Step();

		Engine.Press("currentPlayer", "TempReloadScene");
		Engine.Step();
		Assert.True(Engine.Find("continueButton").activeSelf);
		// The continue line is built from the save: scenario, day, miles and difficulty.
		Assert.Equal("CANOE RIVER / DAY 1 / 12 MI / SURVIVOR", TextOf("savedGameInfo"));

		Continue();
		GameStateHandler gamestate = GameState();
		Assert.Equal(GameStateHandler.GAMESTATE_PLAYING, gamestate.playState);
		Assert.Equal("CANOE RIVER", gamestate.scenarioHandler.GetCurrentScenarioName());
		Assert.Equal("Capsized Canoe", gamestate.scenarioHandler.GetCurrentLocationName());
		Assert.True(gamestate.gameDifficulty.IsSurvivorDifficulty());
		Assert.Equal(12, Count("Miles_Traveled").GetRemainingCount());
		Assert.Equal(5, Count("Lake Water").GetRemainingCount());
		Assert.Equal(1, Count("Days_Survived").GetRemainingCount());
		Assert.Equal(minute, Count("Minute_Of_Day").GetRemainingCount());
		// The leg injury added on survivor difficulty comes back from the saved counts.
		Assert.Equal(1, Count("Leg_Injury").GetRemainingCount());
		Assert.Contains(StandIn.Analytics.Events, e => e.name == "ContinuedGame");
		Assert.False(Engine.Find("failedToLoad").activeSelf);
	}

	[Fact]
	public void AGameThatIsOverCannotBeContinuedAndItsAchievementsAreUnlocked()
	{
		StartNewGame();
		Messenger.Broadcast("EventSurvivedGameByTravelingToSafety");
		Engine.Step();
		Engine.Step();
		Assert.True(Engine.Find("victory").activeSelf);
		Assert.True(AchievementHandler.Instance.achievements[6].IsCompleted());
		Assert.Contains(AchievementHandler.Instance.GetAllAchievements(), a => a.unlockEventToListen == "AchievementWonGameOnNormalDifficulty" && a.IsCompleted());

		Engine.Press("currentPlayer", "TempReloadScene");
		Engine.Step();
		Assert.False(Engine.Find("continueButton").activeSelf);
		Assert.True(Engine.Find("continueButtonDisabled").activeSelf);
		// A finished game's info line ends in GAMEOVER, and only the disabled continue button is
		// shown.
		Assert.Equal("PIKE LAKE / DAY 0 / 0 MI / CAMPER / GAMEOVER", TextOf("savedGameInfo"));
	}

	[Fact]
	public void ASavedGameWithAnInvalidDifficultyOrLocationShowsTheValidatorsError()
	{
		StartNewGame();
		GameStatePacket packet = SavedGameState();
		// 5 is not a valid difficulty, so loading fails and the validator's message is shown.
		packet.difficulty = 5;
		Save(packet);
		Engine.Press("currentPlayer", "TempReloadScene");
		Engine.Step();
		Continue();
		Assert.True(Engine.Find("failedToLoad").activeSelf);
		Assert.Equal("Error: difficulty is not valid: 5", TextOf("failedToLoadText"));

		packet.difficulty = GameDifficulty.DIFFICULTY_LEVEL_CAMPER;
		// With the difficulty valid again, the unknown location name is what stops the load.
		packet.scenarioCurrentLocationName = "Nowhere";
		Save(packet);
		Engine.Press("currentPlayer", "TempReloadScene");
		Engine.Step();
		Continue();
		Assert.Equal("Error: no valid current location", TextOf("failedToLoadText"));
	}

	void Save(GameStatePacket packet)
	{
		using (FileStream file = File.Create(DataFile("p3_gamestate.dat")))
		{
			new BinaryFormatter().Serialize(file, packet);
		}
	}

	[Fact]
	public void ASaveFileOfAnotherTypeIsRefused()
	{
		BootToMainMenu();
		using (FileStream file = File.Create(DataFile("p3_gamestate.dat")))
		{
			new BinaryFormatter().Serialize(file, new List<string> { "not a game" });
		}

		GameStateHandler savedGame = Engine.Find("savedGame").GetComponent<GameStateHandler>();
		// A file holding another type makes LoadContinueInfo throw a SerializationException.
		Assert.Throws<SerializationException>(() => savedGame.LoadContinueInfo());
	}

	[Fact]
	public void DeletingTheGameStateRemovesTheLegacySlotsSaves()
	{
		BootToMainMenu();
		foreach (string name in new[] { "local_1_gamestate.dat", "local_1_multipleremaining.dat", "local_2_gamestate.dat", "local_2_multipleremaining.dat", "p3_gamestate.dat" })
		{
			File.WriteAllText(DataFile(name), "saved");
		}

		Engine.Find("savedGame").GetComponent<GameStateHandler>().DeleteGameStateFiles();

		// Besides profile and achievement files, only p3_gamestate.dat remains; the local_1 and
		// local_2 files are deleted.
		Assert.Equal(new[] { DataFile("p3_gamestate.dat") }, Directory.GetFiles(dataPath, "*_*.dat").Where(f => !f.Contains("profile") && !f.Contains("achievements")));
	}
}
