// The survival scene's hunting, fishing and traps: the animals near the camp whose tracks the locations
// hold, the weapons the survivor may carry, the encounter screens, the fish in the water and the snare.
using System.Collections;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// the animals near the camp, each counting its tracks; every land location may hold their tracks
	static HuntAnimal[] animals;

	/// <summary>
	/// Builds the five animals, which share one meat item and one bones item. Hunting reads the
	/// static animals field, so that field must hold this array before Hunting runs.
	/// </summary>
	static HuntAnimal[] Animals()
	{
		Transform gear = Engine.Find("survivorGear").transform;
		MultipleRemaining meat = Item("Raw Meat", 0, 1, gear, "Fresh meat. Better cooked.");
		meat.foodTab = true;
		// Eating raw meat gives 400 calories.
		meat.gameObject.AddComponent<CanBeEaten>().receiveCalories = 400;
		MultipleRemaining bones = Item("Animal Bones", 0, 1, gear, "What is left of a rotten animal.");
		// The container for every animal's tracks; Hunting finds it again by its name,
		// animalsNearTheCampsite.
		Transform near = Screen("animalsNearTheCampsite", true).transform;
		// Animal's numbers are size, odds of killing, odds of wounding you, close odds and ranged
		// odds: the rabbit is size 1, 40 to kill, never wounds, and has 60 close against 30
		// ranged.
		HuntAnimal rabbit = Animal("Rabbit", 1, 40, 0, 60, 30, "The RABBIT hopped away.", near, meat, bones);
		rabbit.produceAmount = 1;
		rabbit.oddsOfBeingWounded = 30;
		// The deer is harder to hit close (30) than at range (40), so ranged weapons suit it
		// better.
		HuntAnimal deer = Animal("Deer", 2, 30, 10, 30, 40, "The DEER ran off into the woods.", near, meat, bones);
		deer.produceAmount = 3;
		HuntAnimal moose = Animal("Moose", 3, 10, 30, 20, 30, "The MOOSE walked away, slowly.", near, meat, bones);
		moose.produceAmount = 5;
		// Only the moose and the bear get odds of attacking the human, 30 and 50.
		moose.oddsOfAttackingHuman = 30;
		// a snake's and a bear's tracks: 2.5 s after they show, the snake bites and the bear attacks
		HuntAnimal snake = Animal("Snake", 1, 50, 0, 50, 20, "The SNAKE slithered away.", near, meat, bones);
		snake.produceAmount = 1;
		// Unlike the other three, the snake and bear broadcast an event when their tracks are
		// found, naming the wound each causes.
		snake.broadcastTrackingEvent = true;
		snake.foundTracksEventName = "GotWoundedBySnake";
		HuntAnimal bear = Animal("Bear", 3, 10, 50, 20, 30, "The BEAR lumbered off.", near, meat, bones);
		bear.produceAmount = 5;
		bear.oddsOfAttackingHuman = 50;
		bear.broadcastTrackingEvent = true;
		bear.foundTracksEventName = "GotWoundedByBear";
		// The rabbit must stay first: Hunting uses animals[0] as the default track when nothing
		// else matches.
		return new[] { rabbit, deer, moose, snake, bear };
	}

	/// <summary>
	/// The tracks counter and the animal are the same object, so an animal's track count is read
	/// from its HuntAnimal's MultipleRemaining.
	/// </summary>
	static HuntAnimal Animal(string name, int size, int oddsOfKilling, int oddsOfWounding, int oddsClose, int oddsRanged, string escapes, Transform near, MultipleRemaining meat, MultipleRemaining bones)
	{
		MultipleRemaining tracks = Add<MultipleRemaining>(name, near);
		// An animal leaves at most 3 tracks.
		tracks.remainingMax = 3;
		HuntAnimal animal = tracks.gameObject.AddComponent<HuntAnimal>();
		animal.animalName = name.ToUpper();
		animal.animalSizeClass = size;
		animal.oddsOfKillingAnimal = oddsOfKilling;
		animal.oddsOfWoundingYou = oddsOfWounding;
		animal.oddsToHitAtCloseDistance = oddsClose;
		animal.oddsToHitAtRangedDistance = oddsRanged;
		animal.escapesText = escapes;
		animal.produceAfterKill = meat;
		animal.produceWhenHarvestingRottenAnimal = bones;
		TrackAnimal track = tracks.gameObject.AddComponent<TrackAnimal>();
		track.animalTrackGO = Button(name + "TrackImage", "[" + name.ToUpper() + " TRACKS]", tracks.transform);
		// The track button starts hidden.
		track.animalTrackGO.SetActive(false);
		return animal;
	}

	/// <summary>
	/// Wires hunting, tracking, fishing and the snare. The energy, cheering lines, bait and rod
	/// objects are handed to several handlers, and the travel handler supplies game time and leg
	/// injury.
	/// </summary>
	static void Hunting(SceneFsm fsm, GenericActionHandler actions, MoveToLocationHandler travel, AIDirector director, CutSceneHandler cutscenes, GameStateHandler gamestate, ToggleVibrateSettings vibrate, MultipleRemaining energy)
	{
		Transform gear = Engine.Find("survivorGear").transform;
		// One array of cheering lines is shared by hunting, the encounter and spearfishing.
		string[] cheering = { "Yes!", "Got it!", "Finally!" };
		MultipleRemaining spear = Counted("Spear");
		MultipleRemaining rod = Counted("Fishing Rod");
		MultipleRemaining rawFish = Counted("Raw Fish");
		MultipleRemaining bait = Item("Bait", 2, 0, gear, "Worms for the hook.");
		// a fishing trip to Pike Lake starts with the rod
		rod.transform.SetParent(Engine.Find("PIKE LAKE CABIN").GetComponent<Scenario>().scenarioSpecificStartingConditions);
		// Because the rod sits under that scenario's starting conditions, a new game starts it at
		// 1.
		rod.gameObject.AddComponent<InitRemainingOnNewGame>().value = 1;

		HuntingHandler hunting = Add<HuntingHandler>("hunting");
		hunting.genericActionHandler = actions;
		hunting.bait = bait;
		hunting.fishingRod = rod;
		hunting.wood = Counted("Wood");
		hunting.rope = Counted("Rope");
		hunting.fishingHook = Counted("Fishing Line");
		hunting.armInjury = Counted("Arm_Injury");
		hunting.legInjury = travel.legInjury;
		hunting.energy = energy;
		hunting.cheering = cheering;
		// Weapon takes ranged, accuracy and damage class: only the bow is ranged, and the axe has
		// 0 accuracy. Each name must match an existing object.
		hunting.weapons = new[]
		{
			Weapon("Outdoor Knife", false, 10, 1), Weapon("Axe", false, 0, 2), Weapon("Spear", false, 20, 2), Weapon("Bow", true, 30, 2),
		};
		ShowWeapon weapons = Add<ShowWeapon>("weapons");
		weapons.weaponHandler = hunting;
		// The weapons line writes into a Text on its own object.
		weapons.description = weapons.gameObject.AddComponent<Text>();

		// tracking and the animal encounter
		AnimalEncounterHandler encounter = Add<AnimalEncounterHandler>("animalEncounter");
		encounter.locationHandler = travel;
		encounter.cutsceneHandler = cutscenes;
		encounter.gametime = travel.gametime;
		encounter.genericActionHandler = actions;
		encounter.aiDirector = director;
		encounter.huntingHandler = hunting;
		encounter.cheering = cheering;
		encounter.movementClip = new AudioClip();
		// Tracking attempts start at 6 of 6; the reset below sets both its min and max values to
		// 6.
		encounter.trackingAttemptsRemaining = Stat("Tracking_Attempts", 6, 6, " TRACKING ATTEMPTS LEFT");
		ResetOnTravel newTracks = encounter.trackingAttemptsRemaining.gameObject.AddComponent<ResetOnTravel>();
		newTracks.difficulty = gamestate.gameDifficulty;
		newTracks.setValueToMin = newTracks.setValueToMax = 6;
		// The container found here is the one Animals created, so Animals must have run first.
		encounter.animalsNearTheCampsiteContainer = Engine.Find("animalsNearTheCampsite").transform;
		encounter.rain = Counted("Rain");
		encounter.scentMaskHandler = Add<ScentMaskHandler>("scentMask");
		encounter.scentMaskHandler.scentMaskItem = Item("Scent Mask", 0, 0, gear, "Hides my smell from the animals.");
		encounter.lightSourceHandler = Engine.Find("lightsources").GetComponent<LightsourceHandler>();
		encounter.mainContainerGO = Screen("huntingScreen");
		// the weapons line, refreshed each time the hunting screen opens
		weapons.transform.SetParent(encounter.mainContainerGO.transform);
		encounter.tracksOnGroundScreenGO = Screen("tracksScreen");
		encounter.tracksOnGroundScreenGO.transform.SetParent(encounter.mainContainerGO.transform);
		encounter.tracksInformation = Add<Text>("tracksText", encounter.tracksOnGroundScreenGO.transform);
		Button("followTracksButton", "FOLLOW THE TRACKS", encounter.tracksOnGroundScreenGO.transform);
		Button("leaveTracksButton", "LEAVE", encounter.tracksOnGroundScreenGO.transform);
		encounter.animalCloseScreenGO = Screen("animalCloseScreen");
		encounter.animalCloseScreenGO.transform.SetParent(encounter.mainContainerGO.transform);
		encounter.combatScreenText = Add<Text>("animalText", encounter.animalCloseScreenGO.transform);
		encounter.GetCloserGO = Button("getCloserButton", "GET CLOSER", encounter.animalCloseScreenGO.transform);
		encounter.HarvestGO = Button("harvestButton", "HARVEST", encounter.animalCloseScreenGO.transform);
		encounter.StrikeAttackGO = Button("strikeButton", "STRIKE", encounter.animalCloseScreenGO.transform);
		encounter.RangedAttackGO = Button("shootButton", "SHOOT", encounter.animalCloseScreenGO.transform);
		// the scene's state machine gave the survivor a few seconds to react to an animal close by, while the
		// encounter still waits for them
		int[] encounters = { 0 };
		// encounters is a one-element array so that the lambdas and the coroutine share one
		// mutable counter. Each encounter or reaction prompt bumps it and starts a timer that
		// remembers the new value. For example, the counter goes to 1 and the timer holds 1. If
		// ReactedOnTime or a fresh prompt bumps the counter to 2 within the wait, the old timer's
		// check fails and it broadcasts nothing.
		Callback reactNow = () => fsm.StartCoroutine(ReactionTime(encounters, ++encounters[0], encounter.animalCloseScreenGO));
		fsm.On("EncounteredAnimal", reactNow);
		fsm.On("NeedsToReact", reactNow);
		// Reacting in time only bumps the counter, which cancels any timer already running.
		fsm.On("ReactedOnTime", () => encounters[0]++);

		// looking for tracks the older way: a track of an animal in the area, else the rabbit's
		LookForAnimalTracksHandler lookForTracks = Add<LookForAnimalTracksHandler>("lookForTracks");
		lookForTracks.gametime = travel.gametime;
		lookForTracks.trackingAudioClip = new AudioClip();
		lookForTracks.trackingAttemptsAvailableInThisLocation = encounter.trackingAttemptsRemaining;
		lookForTracks.huntingIsOnGO = Button("huntingIsOn", "THERE ARE TRACKS TO FOLLOW", lookForTracks.transform);
		lookForTracks.huntingIsOnGO.SetActive(false);
		// One entry per animal, in the same order as the animals array.
		lookForTracks.animalsInTheArea = new MultipleRemaining[animals.Length];
		for (int i = 0; i < animals.Length; i++)
		{
			lookForTracks.animalsInTheArea[i] = animals[i].GetComponent<MultipleRemaining>();
			// Each animal produces a track into its own tracks counter.
			animals[i].gameObject.AddComponent<ProduceAnimalTrack>().trackToProduce = lookForTracks.animalsInTheArea[i];
		}
		// The rabbit's track is the fallback.
		lookForTracks.defaultTrackToGenerateIfNoOtherMatch = animals[0].GetComponent<ProduceAnimalTrack>();

		// fishing, where the location has water
		MultipleRemaining fish = Add<MultipleRemaining>("Trout", Screen("fishInTheWater", true).transform);
		// Trout: up to 10, with 2 at the start. They are caught with the rod and need bait.
		fish.remainingMax = 10;
		fish.remainingCount = 2;
		Fish(fish, "Trout", rod, rawFish, true);
		// Pike share the trout's container: up to 3, 1 at the start, rising on a new day. They are
		// caught with the spear and need no bait.
		MultipleRemaining pike = Add<MultipleRemaining>("Pike", fish.transform.parent);
		pike.remainingMax = 3;
		pike.remainingCount = 1;
		pike.gameObject.AddComponent<IncreaseOnNewDay>();
		Fish(pike, "Pike", spear, rawFish, false);
		// Only the trout gets the handler that adds more fish.
		MoreFishAppears moreFish = fish.gameObject.AddComponent<MoreFishAppears>();
		moreFish.locationHandler = travel;
		moreFish.remaining = fish;
		// The eel has a maximum of 1 and no HuntAnimal, so it is reached only through
		// spearfishing's eel catch.
		MultipleRemaining eel = Add<MultipleRemaining>("Eel", fish.transform.parent);
		eel.remainingMax = 1;
		SpearFishing spearFishing = Add<SpearFishing>("spearFishing");
		spearFishing.genericActionHandler = actions;
		// The wooden and the hunting spear are the same object.
		spearFishing.woodenSpear = spearFishing.huntingSpear = spear;
		spearFishing.fishingRod = rod;
		spearFishing.bait = bait;
		spearFishing.energy = energy;
		spearFishing.gametime = travel.gametime;
		spearFishing.cheering = cheering;
		spearFishing.splashClip = spearFishing.subtleSplashClip = new AudioClip();
		// Every catch, small, big or eel, produces the same raw fish item.
		spearFishing.catchSmallFish = new CatchMultipleRemaining { availableInThisLocation = fish, catchingProduces = rawFish };
		spearFishing.catchBigFish = new CatchMultipleRemaining { availableInThisLocation = pike, catchingProduces = rawFish };
		spearFishing.catchEel = new CatchMultipleRemaining { availableInThisLocation = eel, catchingProduces = rawFish };
		ShowFishingActions fishingActions = Add<ShowFishingActions>("fishingActions");
		fishingActions.locationHandler = travel;
		fishingActions.fishingActionsContainer = Screen("fishingButtons");
		Button("fishButton", "FISH", fishingActions.fishingActionsContainer.transform);
		Button("spearFishButton", "SPEARFISH", fishingActions.fishingActionsContainer.transform);
		// The fishing buttons are refreshed each time a location finishes populating.
		fsm.On("CompletedPopulatingCurrentLocation", fishingActions.UpdateFishingActionsUI);
		Add<FishingHandler>("fishing").genericActionHandler = actions;

		// the snare: once set it catches a rabbit by the day, which collecting brings in; it may break
		MultipleRemaining snare = Counted("Snare");
		// The snare is moved to trapsInUse when it increases, and back under noSnare once the last
		// one is used; it starts under noSnare.
		snare.parentAfterIncrease = Screen("trapsInUse", true).transform;
		snare.parentAfterLastRemainingUsed = Container("noSnare");
		snare.transform.SetParent(snare.parentAfterLastRemainingUsed);
		ListCurrentlyActiveTraps traps = Add<ListCurrentlyActiveTraps>("activeTraps");
		traps.trapsInUseContainer = snare.parentAfterIncrease;
		traps.currentListOfTraps = traps.gameObject.AddComponent<Text>();
		CanBeUsed collect = snare.gameObject.AddComponent<CanBeUsed>();
		collect.useVerb = "COLLECT";
		// Collecting broadcasts CollectTrap.
		collect.eventToBroadcast = "CollectTrap";
		// The catch lives under the snare and is capped at 3, with one added each new day. Rising
		// from 0 broadcasts TrapWasTriggered.
		MultipleRemaining caught = Add<MultipleRemaining>("Snare_Catch", snare.transform);
		caught.remainingMax = 3;
		caught.parentAfterIncrease = caught.parentAfterLastRemainingUsed = snare.transform;
		caught.NotifyAfterIncreaseFromZeroToMore = true;
		caught.NotifyAfterIncreaseFromZeroToMoreEvent = "TrapWasTriggered";
		caught.gameObject.AddComponent<IncreaseOnNewDay>();
		// Collecting the catch gives raw meat.
		caught.gameObject.AddComponent<CollectTrapListener>().collectingTrapGetsYou = new[] { Counted("Raw Meat") };
		TrapTriggeredHandler triggered = Add<TrapTriggeredHandler>("trapTriggered");
		triggered.vibrateHandler = vibrate;
		triggered.showGO = Button("trapCaughtSomething", "THE SNARE CAUGHT SOMETHING", triggered.transform);
		// The caught-something button starts hidden.
		triggered.showGO.SetActive(false);
		PlayAudioWhenTrapTriggers trapSound = Add<PlayAudioWhenTrapTriggers>("trapSound");
		trapSound.source = trapSound.gameObject.AddComponent<AudioSource>();
		trapSound.successGO = Screen("trapSuccessSound");
	}

	/// <summary>
	/// Waits 5 seconds, then ends the reaction time only if no later encounter or reaction changed
	/// the counter and the close-animal screen is still active.
	/// </summary>
	static IEnumerator ReactionTime(int[] encounters, int encounter, GameObject animalClose)
	{
		yield return new WaitForSeconds(5f);
		if (encounters[0] == encounter && animalClose.activeSelf) Messenger.Broadcast("AnimalEncounterReactionTimeOver");
	}

	static Weapon Weapon(string item, bool ranged, int accuracy, int damage)
	{
		// The component is added to the object found by the weapon's name.
		Weapon weapon = Engine.Find(item).AddComponent<Weapon>();
		weapon.weaponName = item;
		weapon.isRanged = ranged;
		weapon.accuracy = accuracy;
		weapon.damageClass = damage;
		return weapon;
	}

	/// <summary>
	/// Every fish is size class 1, with 50 odds of killing, 20 odds of losing the track, and one
	/// produced per catch.
	/// </summary>
	static HuntAnimal Fish(MultipleRemaining inTheWater, string name, MultipleRemaining weapon, MultipleRemaining produces, bool bait)
	{
		HuntAnimal fish = inTheWater.gameObject.AddComponent<HuntAnimal>();
		fish.animalName = name.ToUpper();
		fish.animalSizeClass = 1;
		fish.requiredWeapon = weapon;
		fish.requiresBait = bait;
		fish.oddsOfKillingAnimal = 50;
		fish.oddsOfLosingTrack = 20;
		fish.produceAfterKill = produces;
		fish.produceAmount = 1;
		return fish;
	}
}
