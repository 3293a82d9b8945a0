// The survival scene's ends: passing out and recovering, the deaths that end the game, the perish screen
// that says why, and the analytics of a game over.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// On only stores each event and callback. SceneFsm subscribes them through the Messenger in
	/// OnEnable, so the death events below must be added before the state machine is enabled, or
	/// they take effect at its next enable.
	/// </summary>
	static void GameOver(SceneFsm fsm, GameStateHandler gamestate, GenericActionHandler actions, ToggleVibrateSettings vibrate, CutSceneHandler cutscenes, AIDirector director, MultipleRemaining energy, MultipleRemaining condition, MultipleRemaining hydration, MultipleRemaining calories)
	{
		// Reads the body heat and days-without-food stats that Condition created, by name. This
		// sets the days-without-food high value to 3.
		MultipleRemaining bodyheat = Counted("Body_Heat");
		MultipleRemaining daysWithoutFood = Counted("Days_Without_Food");
		daysWithoutFood.highValue = 3;
		GameOverHandler passingOut = Add<GameOverHandler>("gameOver");
		passingOut.passedOutCount = Stat("Passed_Out_Count", 0, 3, " TIMES PASSED OUT");
		passingOut.daysWithoutCalories = daysWithoutFood;
		// One condition object fills both fields, so both read the same value.
		passingOut.survivorCondition = passingOut.condition = condition;
		passingOut.cutsceneHandler = cutscenes;
		passingOut.gametime = actions.gametime;
		passingOut.aiDirector = director;
		passingOut.hydration = hydration;
		passingOut.bodyheat = bodyheat;
		passingOut.energy = energy;
		// The collapse message starts hidden after the heavy work. It reads calories, hydration
		// and body heat.
		PassingOutHandler heavyWork = Add<PassingOutHandler>("heavyWork");
		heavyWork.calories = calories;
		heavyWork.hydration = hydration;
		heavyWork.bodyheat = bodyheat;
		heavyWork.passingOutGO = Button("collapsed", "I COLLAPSED AFTER THE HEAVY WORK", null);
		heavyWork.passingOutGO.SetActive(false);

		// the perish screen: what the game over was, by the game state's reason
		GameObject perish = Screen("perishScreen");
		// Each Perished call adds a reason display under the perish screen and returns its hidden
		// object. Starvation, for example, gives "perishReason" plus the reason value and a
		// "perished" object, which gets the matching perish component with days survived and miles
		// traveled.
		PerishedByConditionDropsZero bodyShutDown = Perished(perish, gamestate, GameStateHandler.GAMEOVER_LOST_BY_STARVATION).AddComponent<PerishedByConditionDropsZero>();
		bodyShutDown.daysSurvived = gamestate.daysSurvived;
		bodyShutDown.milesTraveled = gamestate.milesTraveled;
		PerishedByFatalWound fatalWound = Perished(perish, gamestate, GameStateHandler.GAMEOVER_LOST_BY_INJURIES).AddComponent<PerishedByFatalWound>();
		fatalWound.daysSurvived = gamestate.daysSurvived;
		fatalWound.milesTraveled = gamestate.milesTraveled;
		PerishedByHypothermia cold = Perished(perish, gamestate, GameStateHandler.GAMEOVER_LOST_BY_HYPOTHERMIA).AddComponent<PerishedByHypothermia>();
		cold.daysSurvived = gamestate.daysSurvived;
		cold.milesTraveled = gamestate.milesTraveled;
		PerishedBySnakebite venomous = Perished(perish, gamestate, GameStateHandler.GAMEOVER_LOST_BY_VENOM).AddComponent<PerishedBySnakebite>();
		venomous.daysSurvived = gamestate.daysSurvived;
		venomous.milesTraveled = gamestate.milesTraveled;
		// Dehydration gets no perish component, only a fixed text set on the Text of the returned
		// object.
		Perished(perish, gamestate, GameStateHandler.GAMEOVER_LOST_BY_DEHYDRATION).GetComponent<Text>().text = "THIRST SHUT DOWN YOUR BODY.";
		// Hydration reaching zero shows the perish screen, with vibration and the action handler.
		EndGameWhenRemainingDropsToZero thirst = hydration.gameObject.AddComponent<EndGameWhenRemainingDropsToZero>();
		thirst.GameOverScreenGO = perish;
		thirst.VibrateHandler = vibrate;
		thirst.actionHandler = actions;
		// The wound infection ends the game once it reaches 24 or more.
		EndGameWhenRemainingIncreasesTo infection = Engine.Find("Wound_Infection").AddComponent<EndGameWhenRemainingIncreasesTo>();
		infection.GameOverScreenGO = perish;
		infection.endGameIfRemainingIsEqualOrBiggerThan = 24;
		// Points the existing snakebite modifier on "venom" at the same perish screen.
		Engine.Find("venom").GetComponent<SnakeBiteModifier>().snakebiteDeathGO = perish;
		// the deaths after the last passing out end in a cutscene's event: the scene's state machine showed the screen
		foreach (string death in new[] { "eventDeathByBodyHeat", "eventDeathByHydration", "eventDeathByConditionZero" }) fsm.On(death, () => perish.SetActive(true));

		// The game-over analytics sit on the analytics object of the game state and report version
		// and difficulty.
		AnalyticsGameOverEvent analytics = gamestate.analytics.gameObject.AddComponent<AnalyticsGameOverEvent>();
		analytics.versionHandler = gamestate.version;
		analytics.difficulty = gamestate.gameDifficulty;
	}

	// the main menu's high scores of the current player: the best loss and win of each scenario and
	// difficulty, and the survival rating they make
	static void HighScores(GameStateHandler savedGame, Version version)
	{
		// Scores are read for the current player of the given saved game and version.
		HighscoreHandler highscores = Add<HighscoreHandler>("highscores");
		highscores.scenarioHandler = savedGame.scenarioHandler;
		highscores.currentplayer = savedGame.currentPlayer;
		highscores.version = version;
		highscores.gamestate = savedGame;
		GameObject screen = Screen("highscoresScreen");
		ShowHighScoreDebugInfo slots = screen.AddComponent<ShowHighScoreDebugInfo>();
		slots.highscoreHandler = highscores;
		slots.info = Add<Text>("highscoreSlots", screen.transform);
		// Three scenarios, two difficulties and loss or win make 12 score slots. Each is named
		// like "score" + scenario + "_" + difficulty + "_loss", with the loss slot created before
		// the win slot.
		foreach (int scenarioId in new[] { ScenarioHandler.SCENARIO_ID_CAMPINGTRIP, ScenarioHandler.SCENARIO_ID_LOST_HIKER, ScenarioHandler.SCENARIO_ID_MOUNTAIN_CLIMBER })
		{
			foreach (int difficulty in new[] { GameDifficulty.DIFFICULTY_LEVEL_CAMPER, GameDifficulty.DIFFICULTY_LEVEL_SURVIVOR })
			{
				foreach (bool win in new[] { false, true })
				{
					ShowHighscore score = Add<ShowHighscore>("score" + scenarioId + "_" + difficulty + (win ? "_win" : "_loss"), screen.transform);
					score.highscoreHandler = highscores;
					score.scenarioId = scenarioId;
					score.difficulty = difficulty;
					score.winScore = win;
					score.scorefield = score.gameObject.AddComponent<Text>();
				}
			}
		}
		// The rating reads the same handler and current player as the slots.
		ShowSurvivalRating rating = Add<ShowSurvivalRating>("survivalRatingScore", screen.transform);
		rating.currentplayer = savedGame.currentPlayer;
		rating.highscoreHandler = highscores;
		rating.ratingText = rating.gameObject.AddComponent<Text>();
	}

	// a perish text, shown by its reason
	static GameObject Perished(GameObject perish, GameStateHandler gamestate, int reason)
	{
		// Names carry the reason value, so each reason gets its own pair of objects on the perish
		// screen.
		ShowPerishReason show = Add<ShowPerishReason>("perishReason" + reason, perish.transform);
		show.gamestate = gamestate;
		show.gameoverstateValue = reason;
		// The button gets no text here; callers set a text or add a perish component to the
		// returned object.
		show.showGO = Button("perished" + reason, null, perish.transform);
		show.showGO.SetActive(false);
		return show.showGO;
	}
}
