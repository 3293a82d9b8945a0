// The survival scene's travel: the two paths ahead with their info, walking with the survivor's speed,
// the travel HUD, and the victory when safety is reached.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Travel(SceneFsm fsm, MoveToLocationHandler travel, AIDirector director, GameStateHandler gamestate, CutSceneHandler cutscenes)
	{
		// Energy and leg injury come already set on the travel handler, so those fields must be
		// wired before Travel runs.
		MultipleRemaining energy = travel.energy, legInjury = travel.legInjury;
		// The gear object found here is the one Inventory creates, so Inventory has to run first.
		Transform gear = Engine.Find("survivorGear").transform;
		// The same Rib_Cage_Injury count also serves as the travel speed's rib wound.
		travel.ribCageInjury = Counted("Rib_Cage_Injury");
		travel.walkingStick = Item("Walking Stick", 0, 1, gear, "Easier on the legs.");
		// Travel_Speed is a count from 0 to 10 with no suffix, so Stat adds no text display for
		// it.
		travel.travelSpeed = Stat("Travel_Speed", 0, 10).gameObject.AddComponent<CalculateTravelSpeed>();
		travel.travelSpeed.energy = energy;
		travel.travelSpeed.hikingShoes = Item("Hiking Shoes", 0, 1, gear, "Rugged shoes for long walks.");
		travel.travelSpeed.stomachPain = Stat("Stomach_Pain", 0, 1);
		travel.travelSpeed.ribCageWound = travel.ribCageInjury;
		travel.travelSpeed.legInjury = legInjury;
		energy.gameObject.AddComponent<DropOnFastTravel>();
		// Each travel resets the berries count to somewhere in the 0 to 3 bounds, with the game's
		// difficulty passed in.
		ResetOnTravel berries = Engine.Find("Wild_Berries").AddComponent<ResetOnTravel>();
		berries.difficulty = gamestate.gameDifficulty;
		berries.setValueToMin = 0;
		berries.setValueToMax = 3;

		// the paths ahead: the state machine makes them once the location is up and after each walk
		NextLocationGenerator generator = Add<NextLocationGenerator>("nextPaths");
		generator.milesFromSafety = travel.milesFromSafety;
		generator.aiDirector = director;
		generator.pathA = Path("pathA", travel);
		generator.pathB = Path("pathB", travel);
		WalksoundHandler walksound = Add<WalksoundHandler>("walksound");
		walksound.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		walksound.walkSounds = new[] { walksound.GetComponent<AudioSource>().clip };
		// Refreshes both paths together: the night or day description, chosen by the game clock,
		// and their travel time and miles.
		Callback showPaths = () =>
		{
			foreach (NextLocationPath path in new[] { generator.pathA, generator.pathB })
			{
				if (travel.gametime.IsNight()) path.ShowNightTimeDescription();
				else path.ShowDayTimeDescription();
				path.GetComponent<TravelTimeAndMilesHandler>().UpdateTravelTimeAndMiles();
			}
		};
		// Once a location is populated, the generator gets the current scenario, generates paths
		// only if needed, and then shows them.
		fsm.On("CompletedPopulatingCurrentLocation", () =>
		{
			generator.SetCurrentScenario(travel.scenarioHandler.GetCurrentScenario());
			generator.GenerateNewPathsIfNeeded();
			showPaths();
		});
		// a walk has arrived once its first hour passes: new paths, and the new location is populated
		bool walking = false;
		fsm.On("StartedWalking", () =>
		{
			walksound.PlayWalkSound();
			walking = true;
		});
		// Only the first hour after StartedWalking counts as arrival. The flag is cleared before
		// generating, so later hours do nothing until the next walk.
		fsm.On("HourPassed", () =>
		{
			if (!walking) return;
			walking = false;
			generator.GenerateNextPaths();
			// With DONT_REQUIRE_LISTENER the broadcast goes through even when no listener is
			// registered.
			Messenger.Broadcast("CompletedPopulatingCurrentLocation", MessengerMode.DONT_REQUIRE_LISTENER);
		});
		// The path descriptions are refreshed at each switch between day and night.
		fsm.On("DayBegins", showPaths);
		fsm.On("NightBegins", showPaths);

		// the travel HUD
		DisplayRemainingTravelProgress progress = Add<DisplayRemainingTravelProgress>("travelProgress");
		progress.currentValueText = progress.gameObject.AddComponent<Text>();
		progress.milesFromSafety = travel.milesFromSafety;
		progress.milesTraveled = travel.milesTraveled;
		progress.daysSurvived = gamestate.daysSurvived;
		progress.scenarioHandler = travel.scenarioHandler;
		ShowOnTravel hint = Add<ShowOnTravel>("travelHint");
		hint.go = Button("travelHintText", "CHOOSE A PATH AND WALK TOWARDS SAFETY", hint.transform);
		// The travel hint is set to show before the first walk.
		hint.showBeforeTraveling = true;

		// reaching safety: the victory cutscene
		ScenarioVictoryHandler victory = Add<ScenarioVictoryHandler>("victoryCutscene");
		victory.cutsceneHandler = cutscenes;
		// The victory cutscene plays on the event of reaching safety.
		fsm.On("EventSurvivedGameByTravelingToSafety", victory.PlayCutScene);
	}

	/// <summary>
	/// Each path gets title, description and miles texts named after the path. Its travel info uses
	/// the travel handler's game clock.
	/// </summary>
	static NextLocationPath Path(string name, MoveToLocationHandler travel)
	{
		NextLocationPath path = Add<NextLocationPath>(name);
		path.fillLocationPathInfo = path.gameObject.AddComponent<FillLocationPathInfo>();
		path.fillLocationPathInfo.title = Add<Text>(name + "Title", path.transform);
		path.fillLocationPathInfo.description = Add<Text>(name + "Description", path.transform);
		// The bonuses field is filled by the text object named Weaknesses.
		path.fillLocationPathInfo.bonuses = Add<Text>(name + "Weaknesses", path.transform);
		TravelTimeAndMilesHandler info = path.gameObject.AddComponent<TravelTimeAndMilesHandler>();
		info.moveToLocationHandler = travel;
		info.nextLocationPath = path;
		info.gametime = travel.gametime;
		info.travelmilesandhoursinfo = Add<Text>(name + "Miles", path.transform);
		return path;
	}
}
