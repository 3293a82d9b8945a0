// The survival scene: the game state and its scenarios, the clock and the action screens, the survivor's
// stats and their condition (Scenes.Condition.cs), wounds and rest (Scenes.Wounds.cs), crafting and fire
// (Scenes.Crafting.cs), camp actions (Scenes.Camp.cs), hunting and fishing (Scenes.Hunting.cs), travel
// (Scenes.Travel.cs), the ends of a game (Scenes.GameOver.cs), the inventory, the intro, the pause screen
// with the survivor's portrait, and the settings it reads.
using StandIn;
using SurviveGame;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// the starting gear a player may pick, in the pickers' order: None first, Random last
	public static readonly string[] StartingGear = { "None", "Outdoor Knife", "Flashlight", "Fishing Line", "Random" };

	/// <summary>
	/// Builds the survival scene in an order the wiring depends on: shared objects are created
	/// before the helpers that take them, every counted object exists before the save list is
	/// gathered near the end, and the state machine's started callback is set last.
	/// </summary>
	static void Survival()
	{
		// the game state first: its state machine starts or loads the scenario once the scene is up
		GameStateHandler gamestate = Add<GameStateHandler>("gamestate");
		// The state machine's started callback is assigned at the end of this method, after
		// everything it touches exists.
		SceneFsm fsm = gamestate.gameObject.AddComponent<SceneFsm>();
		// This one GameDifficulty instance goes to the game state, analytics, the AI director, the
		// scenarios, the highscores, the pause info, the online score, crafting and the difficulty
		// text, so they all read the same setting.
		GameDifficulty difficulty = gamestate.gameObject.AddComponent<GameDifficulty>();
		gamestate.gameDifficulty = difficulty;
		gamestate.version = gamestate.gameObject.AddComponent<Version>();
		// Debugger returns the handler of an inactive debug panel.
		gamestate.debugHandler = Debugger();
		gamestate.analytics = Add<AnalyticsHandler>("analytics");
		gamestate.analytics.version = gamestate.version;
		gamestate.analytics.difficulty = difficulty;
		gamestate.currentPlayer = Add<CurrentPlayerData>("currentPlayer");
		gamestate.currentPlayer.debug = gamestate.debugHandler;
		// Each picker reads the player's choice under its own PlayerPrefs key and gets one child
		// per StartingGear entry.
		gamestate.primaryStartingGear = GearPicker("primaryGear", "player_startgear_one");
		gamestate.secondaryStartingGear = GearPicker("secondaryGear", "player_startgear_two");
		Add<Text>("difficulty").gameObject.AddComponent<ShowDifficultyText>().gamedifficulty = difficulty;
		// Each name text points at one picker, so primary and secondary gear are shown separately.
		Add<Text>("primaryGearName").gameObject.AddComponent<ShowStartingGearName>().startingGear = gamestate.primaryStartingGear;
		Add<Text>("secondaryGearName").gameObject.AddComponent<ShowStartingGearName>().startingGear = gamestate.secondaryStartingGear;

		// the clock and the action screens
		GameTimeTicks gametime = Add<GameTimeTicks>("gametime");
		// The clock starts eight hours into the day and may reach MINUTES_PER_DAY - 1, the day's
		// last minute; with 60 minutes per hour and 1440 per day, that is 480 of at most 1439.
		gametime.minuteOfDay = Stat("Minute_Of_Day", 8 * GameTimeTicks.MINUTES_PER_HOUR, GameTimeTicks.MINUTES_PER_DAY - 1, " MIN INTO THE DAY");
		gametime.daysSurvived = Stat("Days_Survived", 0, 999, " DAYS SURVIVED");
		// The game state gets the clock's own day counter object, so both see the same count.
		gamestate.daysSurvived = gametime.daysSurvived;

		SmallNotificationHandler notifications = Add<SmallNotificationHandler>("notifications");
		// Screen leaves the notification inactive; its text and background are added as its
		// children.
		notifications.smallNotificationGO = Screen("notification");
		notifications.messageText = Add<Text>("notificationText", notifications.smallNotificationGO.transform);
		notifications.backgroundImage = Add<Image>("notificationBackground", notifications.smallNotificationGO.transform);

		GenericActionHandler actions = Add<GenericActionHandler>("actions");
		actions.gameObject.tag = "GenericActionHandler";
		actions.gametime = gametime;
		actions.notificationHandler = notifications;
		// The audio source sits on the handler's own object and plays the clips passed to it.
		actions.audioSource = actions.gameObject.AddComponent<AudioSource>();
		actions.actionScreenGO = Screen("actionScreen");
		actions.titleText = Add<Text>("actionTitle", actions.actionScreenGO.transform);
		actions.descriptionText = Add<Text>("actionText", actions.actionScreenGO.transform);
		actions.timeText = Add<Text>("actionTime", actions.actionScreenGO.transform);
		// The fail screen is a separate inactive screen, so a failure can be shown apart from the
		// action screen.
		actions.failScreenGO = Screen("failScreen");
		actions.failText = Add<Text>("failText", actions.failScreenGO.transform);

		ShowNightWarning night = Add<ShowNightWarning>("nightWarning");
		night.gametime = gametime;
		night.nightwarningGO = Screen("night");
		Add<Text>("nightText", night.nightwarningGO.transform).text = "NIGHT HAS FALLEN";

		// the survivor
		MultipleRemaining energy = Stat("Energy", 900, 1500, " CAL ENERGY");
		energy.lowValue = 300;
		EnergyModifier energyModifier = energy.gameObject.AddComponent<EnergyModifier>();
		// With no suffix, Stat returns before adding a display, so this stat, like the
		// great-location and play-time counts below, is counted and saved but shows no text.
		MultipleRemaining openWound = Stat("Open_Wound", 0, 1);
		// Condition starts at 90 of 100, hydration full at 100 of 100, and calories eaten at 0 of
		// 3000.
		MultipleRemaining condition = Stat("Condition", 90, 100, " CONDITION");
		// The condition stat gets a ReduceOnBleedingWound that watches the open-wound stat.
		condition.gameObject.AddComponent<ReduceOnBleedingWound>().bleedingwound = openWound;
		MultipleRemaining hydration = Stat("Hydration", 100, 100, " HYDRATION");
		MultipleRemaining calories = Stat("Calories", 0, 3000, " CAL EATEN");
		MultipleRemaining legInjury = Stat("Leg_Injury", 0, 1, " LEG INJURY");
		// Rain is counted up to 720; the Pike Lake Cabin scenario starts it at 180 on a new game.
		MultipleRemaining rain = Stat("Rain", 0, 720, " MIN OF RAIN");
		Add<GameEventBroadcaster>("events");
		RestHandler rest = Add<RestHandler>("rest");
		// Rest gets the energy modifier that sits on the energy stat's object.
		rest.energyModifer = energyModifier;
		// Inventory gets the notifications and the calories stat; the list of the save handler it
		// returns is filled only at the end, once every counted object exists.
		SaveDataArray saveData = Inventory(notifications, calories);
		gamestate.saveDataHandler = saveData;

		// the way to safety
		MultipleRemaining milesFromSafety = Stat("Miles_From_Safety", 0, 999, " MI FROM SAFETY");
		MultipleRemaining milesTraveled = Stat("Miles_Traveled", 0, 999, " MI TRAVELED");
		MultipleRemaining milesToGreatLocation = Stat("Miles_To_Great_Location", 0, 999);
		MultipleRemaining nextGreatLocationMiles = Stat("Next_Great_Location_Miles", 0, 999);
		// Play time counts up to 10,000,000, and the UpdatePlaytime added below gets the game
		// state and the clock.
		MultipleRemaining playTime = Stat("Play_Time_Seconds", 0, 10000000);
		gamestate.milesFromSafety = milesFromSafety;
		gamestate.milesTraveled = milesTraveled;
		gamestate.gametimeseconds = playTime;
		UpdatePlaytime playtime = playTime.gameObject.AddComponent<UpdatePlaytime>();
		playtime.gamestate = gamestate;
		playtime.gametime = gametime;

		AIDirector director = Add<AIDirector>("aiDirector");
		director.gameDifficulty = difficulty;
		director.milesFromSafety = milesFromSafety;
		director.milesToGreatLocation = milesToGreatLocation;
		// The director gets the distance stats and a great location every 10 miles; its two
		// modifiers are created as its children.
		director.greatLocationEveryMiles = 10;
		director.camperModifier = Add<AIDirectorModifier>("camperModifier", director.transform);
		// Counted looks up an object named Bandages with Engine.Find, so that object must already
		// exist when this runs.
		director.camperModifier.bonusStartingGear = new[] { Counted("Bandages") };
		director.survivorModifier = Add<AIDirectorModifier>("survivorModifier", director.transform);
		// The survivor modifier's extra starting injury is the same leg-injury stat that travel
		// and Wounds get.
		director.survivorModifier.additionalStartingInjury = legInjury;
		director.survivorModifier.milesToSafetyModifier = 2;
		director.survivorModifier.GreatLocationEveryMilesModifier = 10;
		gamestate.aiDirector = director;

		BackgroundImageHandler background = Add<BackgroundImageHandler>("background");
		background.gametime = gametime;
		ScenarioHandler scenarios = Add<ScenarioHandler>("scenarios");
		scenarios.AIDirector = director;
		scenarios.gamedifficulty = difficulty;
		scenarios.gametime = gametime;
		scenarios.actionHandler = actions;
		scenarios.milesFromSafety = milesFromSafety;
		scenarios.scenarioObjectiveUI = Add<Text>("objective");
		// One active container serves as both the primary and the secondary actions container of
		// every scenario.
		Transform actionsContainer = Screen("locationActions", true).transform;
		// shelterSpot and animals are static fields that Location copies into each location, so
		// they must be set before the Scenario calls below.
		shelterSpot = Stat("Shelter_Spot", 0, 1, " SHELTER SPOT");
		animals = Animals();
		// Each call takes the miles to win on easy and on tough, five location names, and a stat
		// with its new-game value: PIKE LAKE CABIN needs 10 or 15 miles and starts with rain at
		// 180, while the other two start with an open wound or a leg injury at 1.
		scenarios.scenarios = new[]
		{
			Scenario("PIKE LAKE CABIN", "Catch a fish and get back home.", 10, 15, new[] { "Pike Lake Cabin", "Lakeshore", "Pine Forest", "Old Fishing Camp", "Home Road" }, rain, 180),
			Scenario("CANOE RIVER", "Follow the river to the village.", 20, 25, new[] { "Capsized Canoe", "Riverbank", "Rapids", "Trapper Hut", "River Village" }, openWound, 1),
			Scenario("MOUNTAINS", "Climb down to the ranger station.", 30, 35, new[] { "Crash Site", "Scree Slope", "Glacier", "Mountain Hut", "Ranger Station" }, legInjury, 1),
		};
		// Every scenario shares the background handler, the two mile counters and the one actions
		// container.
		foreach (Scenario scenario in scenarios.scenarios)
		{
			scenario.backgroundImageHandler = background;
			scenario.milesTraveled = milesTraveled;
			scenario.nextGreatLocationMiles = nextGreatLocationMiles;
			scenario.PrimaryActionsContainer = actionsContainer;
			scenario.SecondaryActionsContainer = actionsContainer;
		}
		gamestate.scenarioHandler = scenarios;
		// Travel gets the clock, energy, the mile counters and the leg injury, and becomes the
		// game state's location handler.
		MoveToLocationHandler travel = Add<MoveToLocationHandler>("travel");
		travel.scenarioHandler = scenarios;
		travel.actionHandler = actions;
		travel.gametime = gametime;
		travel.energy = energy;
		travel.milesFromSafety = milesFromSafety;
		travel.milesTraveled = milesTraveled;
		travel.legInjury = legInjury;
		gamestate.locationHandler = travel;
		// Condition and Wounds receive the stats built above, so they run after those stats exist
		// and before the save list is gathered.
		Condition(gametime, notifications, scenarios, energy, openWound, condition, hydration, calories, legInjury, rain);
		// the vibrate setting, read on the game's hard moments
		ToggleVibrateSettings vibrate = Add<ToggleVibrateSettings>("vibrate");
		// ToggleVibrateSettings reads the ShowVibrateSettings on its own object; its Update
		// returns early while settingText is unset, as it is here.
		vibrate.vibrateSettings = vibrate.gameObject.AddComponent<ShowVibrateSettings>();
		Wounds(rest, actions, vibrate, energy, openWound, legInjury);

		// The highscores read the same scenario handler, player, version, mile and day counters,
		// and difficulty as the game state.
		HighscoreHandler highscores = Add<HighscoreHandler>("highscores");
		highscores.scenarioHandler = scenarios;
		highscores.currentplayer = gamestate.currentPlayer;
		highscores.version = gamestate.version;
		highscores.gamestate = gamestate;
		highscores.milesFromSafety = milesFromSafety;
		highscores.milesTraveled = milesTraveled;
		highscores.daysSurvived = gametime.daysSurvived;
		highscores.difficulty = difficulty;
		gamestate.highscoreHandler = highscores;
		// The victory screen is built with no parent and hidden at once.
		gamestate.victoryScreenGO = Button("victory", "YOU REACHED SAFETY", null);
		gamestate.victoryScreenGO.SetActive(false);

		// The validator's error screen starts hidden; Validate is called from the started
		// callback, after the new-game check.
		GameStateValidator validator = Add<GameStateValidator>("validator");
		validator.gameStateHandler = gamestate;
		validator.failToLoadGameGO = Screen("failedToLoad");
		validator.errorMessage = Add<Text>("failedToLoadText", validator.failToLoadGameGO.transform);

		IntroPlayer intro = Add<IntroPlayer>("intro");
		intro.cutSceneHandler = Add<CutSceneHandler>("cutscenes");
		intro.cutSceneHandler.cutsceneGO = Screen("cutscene");
		intro.cutSceneHandler.dialogue = Add<Text>("dialogue", intro.cutSceneHandler.cutsceneGO.transform);
		// The end-dialogue button is a child of the cutscene screen, and its Text component
		// becomes the continue label.
		intro.cutSceneHandler.endDialogueButtonGO = Button("endCutscene", null, intro.cutSceneHandler.cutsceneGO.transform);
		intro.cutSceneHandler.continueButtonText = intro.cutSceneHandler.endDialogueButtonGO.GetComponent<Text>();
		// Unlike the other screens, the intro background starts active.
		intro.cutSceneHandler.introBackground = Screen("introBackground", true);
		intro.cutSceneHandler.primarySource = intro.gameObject.AddComponent<AudioSource>();
		intro.carWipers = Add<CutSceneAudio>("carWipers");
		intro.carWipers.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		intro.thundersound = new AudioClip();
		intro.carHitpedal = new AudioClip();
		intro.openDoor = new AudioClip();

		// the pause screen, with the way back to the main menu
		ShowExtraInfo extraInfo = Add<ShowExtraInfo>("extraInfo");
		extraInfo.difficulty = difficulty;
		extraInfo.currentPlayer = gamestate.currentPlayer;
		extraInfo.scenarioHandler = scenarios;
		// The pause screen starts hidden and holds the extra info text and the survivor portrait,
		// which has one male and one female portrait object.
		GameObject pause = Screen("pauseScreen");
		extraInfo.extraInfoText = Add<Text>("extraInfoText", pause.transform);
		ShowPortrait portrait = Add<ShowPortrait>("survivorPortrait", pause.transform);
		portrait.currentPlayer = gamestate.currentPlayer;
		portrait.malePortraitGO = Button("survivorMale", "[MALE SURVIVOR]", portrait.transform);
		portrait.femalePortraitGO = Button("survivorFemale", "[FEMALE SURVIVOR]", portrait.transform);

		// the leaderboard setting, read when a game is won
		PostOnlineScore onlineScore = Add<PostOnlineScore>("onlineScore");
		onlineScore.difficulty = difficulty;
		// The Google Play setting and the scenario score sit on the online score's own object.
		onlineScore.googlePlaySetting = onlineScore.gameObject.AddComponent<ToggleGooglePlaySetting>();
		onlineScore.scenarioScore = onlineScore.gameObject.AddComponent<ScenarioScore>();

		// These parts are built only after the game state, travel, director, cutscenes and vibrate
		// exist; Crafting also finds the knives object by name, so it must exist by then.
		Travel(fsm, travel, director, gamestate, intro.cutSceneHandler);
		Crafting(fsm, actions, Engine.Find("knives").GetComponent<KnifeHandler>(), difficulty, energy);
		Camp(actions, travel, gamestate, energy);
		Hunting(fsm, actions, travel, director, intro.cutSceneHandler, gamestate, vibrate, energy);
		GameOver(fsm, gamestate, actions, vibrate, intro.cutSceneHandler, director, energy, condition, hydration, calories);

		// everything counted is saved: the stats, the items, the tracks and shelters of the locations
		saveData.saveDataArray = Object.FindObjectsOfType<MultipleRemaining>();
		foreach (GameObject container in containers) container.SetActive(false);
		// The container list is static and shared by every scene build, so it is emptied here for
		// the next one.
		containers.Clear();
		// Each saved stat gets a UniqueId holding its GetUniqueId value.
		foreach (MultipleRemaining saved in saveData.saveDataArray) saved.gameObject.AddComponent<UniqueId>().uniqueId = saved.GetUniqueId();
		SaveDataInitializer saveIds = saveData.gameObject.AddComponent<SaveDataInitializer>();
		saveIds.saveDataHandler = saveData;
		// The save initializer also gets the survivorGear object, found by name.
		saveIds.saveGear = Engine.Find("survivorGear").transform;

		// what the scene's state machine did once the scene was up
		fsm.started = () =>
		{
			// The new-game flag is read before the CheckIfNewGame press, so the intro decision
			// uses the flag as it stood when the callback began.
			bool newGame = PlayerPrefs.GetInt(GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED) == 1;
			Engine.Press(gamestate.gameObject, "CheckIfNewGame");
			// DONT_REQUIRE_LISTENER keeps Messenger from logging a warning when nobody listens.
			Messenger.Broadcast("CompletedScenarioSetup", MessengerMode.DONT_REQUIRE_LISTENER);
			// The location broadcast is sent only when travel already has a current location.
			if (travel.HasCurrentLocation()) Messenger.Broadcast("CompletedPopulatingCurrentLocation", MessengerMode.DONT_REQUIRE_LISTENER);
			validator.Validate();
			// The intro plays only for a new game, and only when a current scenario is found.
			if (newGame && scenarios.GetCurrentScenario() != null) intro.PlayIntro(scenarios.GetCurrentScenario());
		};
	}

	/// <summary>
	/// The debug panel is built inactive and parented under the inactive developer screen; the
	/// debug line is a separate root text, tagged Debug, that carries a GameDebug.
	/// </summary>
	static DebugHandler Debugger()
	{
		DebugHandler debug = Add<DebugHandler>("debug");
		debug.container = Screen("debugPanel");
		debug.container.transform.SetParent(Screen("developerScreen").transform);
		debug.textUI = debug.container.AddComponent<Text>();
		Text line = Add<Text>("debugLine");
		line.gameObject.tag = "Debug";
		line.gameObject.AddComponent<GameDebug>();
		return debug;
	}

	// a starting gear picker: its children name the gear, as the items are named
	static PlayerSelectedStartingGear GearPicker(string name, string playerPrefsKey)
	{
		PlayerSelectedStartingGear picker = Add<PlayerSelectedStartingGear>(name);
		picker.PLAYERPREFS_PLAYER_SELECTED_STARTING_GEAR = playerPrefsKey;
		picker.startingGearTransform = Screen(name + "Options").transform;
		// SetParent appends each child, so the children follow StartingGear's order: None is the
		// first child and Random the last.
		foreach (string gear in StartingGear) new GameObject(gear).transform.SetParent(picker.startingGearTransform);
		return picker;
	}

	// a scenario: its starting location, two normal ones, a great one and the final one, and its own starting condition
	static Scenario Scenario(string name, string objective, int milesOnEasy, int milesOnTough, string[] locations, MultipleRemaining condition, int conditionValue)
	{
		Scenario scenario = Add<Scenario>(name);
		scenario.scenarioName = name;
		// For the first scenario, the long objective reads "PIKE LAKE CABIN / Catch a fish and get
		// back home." and the short one is just the sentence.
		scenario.scenarioObjective = name + " / " + objective;
		scenario.scenarioObjectiveShort = objective;
		scenario.milesToWinOnEasy = milesOnEasy;
		scenario.milesToWinOnTough = milesOnTough;
		scenario.scenarioBackgroundImage = Add<Image>(name + " background");
		// Each scenario's background image starts hidden.
		scenario.scenarioBackgroundImage.gameObject.SetActive(false);
		scenario.scenarioSpecificStartingConditions = new GameObject(name + " starting conditions").transform;
		// The stat is moved under the scenario's starting-conditions object and set to
		// conditionValue on a new game, for example 180 for rain or 1 for a leg injury.
		condition.transform.SetParent(scenario.scenarioSpecificStartingConditions);
		condition.gameObject.AddComponent<InitRemainingOnNewGame>().value = conditionValue;

		scenario.locationsContainer = new GameObject(name + " locations").transform;
		Transform start = new GameObject(name + " start").transform;
		scenario.normalLocationsContainer = new GameObject(name + " normal").transform;
		scenario.greatLocationsContainer = new GameObject(name + " great").transform;
		// The start, normal and great containers all sit under the scenario's locations container,
		// as do the found and safety containers below.
		foreach (Transform t in new[] { start, scenario.normalLocationsContainer, scenario.greatLocationsContainer }) t.SetParent(scenario.locationsContainer);
		// locations must hold at least five names: index 0 is the start, 1 and 2 the normal ones,
		// 3 the great one and 4 the final one; fewer throws IndexOutOfRangeException.
		scenario.startingLocation = Location(locations[0], start);
		Location(locations[1], scenario.normalLocationsContainer);
		Location(locations[2], scenario.normalLocationsContainer);
		// a great location is found once: then it leaves the great ones
		MultipleRemaining great = Location(locations[3], scenario.greatLocationsContainer).gameObject.AddComponent<MultipleRemaining>();
		// The great location holds one count, and as a MultipleRemaining it is gathered into the
		// save list along with the stats.
		great.remainingCount = 1;
		great.parentAfterIncrease = scenario.greatLocationsContainer;
		great.parentAfterLastRemainingUsed = new GameObject(name + " found").transform;
		great.parentAfterLastRemainingUsed.SetParent(scenario.locationsContainer);
		Transform safety = new GameObject(name + " safety").transform;
		safety.SetParent(scenario.locationsContainer);
		// Only the fifth location is marked final.
		Location(locations[4], safety).isFinalLocation = true;
		return scenario;
	}

	// the spot for a shelter that each location the survivor arrives at offers
	static MultipleRemaining shelterSpot;

	/// <summary>
	/// Every location shares the same shelterSpot and animals objects.
	/// </summary>
	static ScenarioLocation Location(string name, Transform container)
	{
		ScenarioLocation location = Add<ScenarioLocation>(name, container);
		location.locationName = name;
		// For example, "Pike Lake Cabin" gives "The way leads to PIKE LAKE CABIN."
		location.description = "The way leads to " + name.ToUpper() + ".";
		// The test is case-sensitive: Lakeshore, Riverbank, Rapids and Glacier have water, while
		// Crash Site, Home Road and Trapper Hut do not.
		location.hasWaterSource = name.Contains("Lake") || name.Contains("River") || name.Contains("Rapids") || name.Contains("Glacier");
		location.shelterCanBeBuilt = shelterSpot;
		location.animalsToTrackOrHunt = animals;
		// Only names containing "Lake" get more fish in the morning; here those are Pike Lake
		// Cabin and Lakeshore.
		location.moreFishAppearsOnMorning = name.Contains("Lake");
		return location;
	}
}
