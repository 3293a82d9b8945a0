// The survival scene's camp actions: collecting wood, collecting and boiling water, building the shelter
// and the raincatcher on the bushcraft screen, exploring the area and the encounters that may happen.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Relies on objects built before it: Engine.Find must return "survivorGear" and a
	/// "lightsources" object that carries a LightsourceHandler, which Condition adds under that
	/// name. The energy, travel and game state objects are shared, so every handler here reads and
	/// changes the same instances.
	/// </summary>
	static void Camp(GenericActionHandler actions, MoveToLocationHandler travel, GameStateHandler gamestate, MultipleRemaining energy)
	{
		Transform gear = Engine.Find("survivorGear").transform;
		MultipleRemaining wood = Counted("Wood");
		MultipleRemaining lakeWater = Counted("Lake Water");
		MultipleRemaining flashlight = Counted("Flashlight");
		LightsourceHandler lightsources = Engine.Find("lightsources").GetComponent<LightsourceHandler>();
		// the locations' own data: what is there to forage, wood and dry ground
		MultipleRemaining[] forage = { Counted("Edible Berries"), Counted("Dry Moss"), wood };
		// Worked example of the checks below: a location named "Lake Shore" gets dry ground but no
		// wood, "Glacier Pass" gets neither, and "Rapids" gets wood but no dry ground.
		// string.Contains is case-sensitive, so "lake" would not match.
		foreach (ScenarioLocation location in Object.FindObjectsOfType<ScenarioLocation>())
		{
			// Locations with a water source keep whatever foraging list they already had; only the
			// others get the shared berries, moss and wood list.
			if (!location.hasWaterSource) location.findResourcesWhenForaging = forage;
			location.hasWood = !location.name.Contains("Lake") && !location.name.Contains("Glacier");
			location.hasDryGround = !location.name.Contains("Rapids") && !location.name.Contains("Glacier");
		}

		// wood
		CollectWoodHandler collectWood = Add<CollectWoodHandler>("collectWood");
		// Wood collecting reads the game's difficulty and scenario through the shared objects. It
		// uses the flashlight and light sources to handle collecting in the dark.
		collectWood.difficulty = gamestate.gameDifficulty;
		collectWood.scenarioHandler = travel.scenarioHandler;
		collectWood.wood = wood;
		collectWood.woodCollectingSpecialItem = Counted("Axe");
		collectWood.lightsources = lightsources.lightsources;
		collectWood.flashlight = flashlight;
		collectWood.energy = energy;
		// Both attempt counters run from 0 to 999 and are separate stats, so attempts in the dark
		// are counted on their own.
		collectWood.woodCollectingAttempts = Stat("Wood_Collecting_Attempts", 0, 999);
		collectWood.woodCollectingAttemptsInTheDarkness = Stat("Wood_Collecting_Attempts_In_Darkness", 0, 999);
		collectWood.gametime = travel.gametime;
		collectWood.audioFoundWoodGO = Screen("foundWoodSound");
		collectWood.audioFoundNothingGO = Screen("foundNothingSound");
		ShowGetWoodAction woodAction = Add<ShowGetWoodAction>("woodAction");
		woodAction.locationHandler = travel;
		woodAction.go = Button("collectWoodButton", "COLLECT WOOD", woodAction.transform);

		// water
		MultipleRemaining emptyBottles = Item("Empty Bottle", 1, 0, gear, "Fill it where there is water.");
		// The boiled-water counter starts at 0 with a maximum of 1. It is marked for the water tab
		// and drinking it gives 200 hydration.
		MultipleRemaining safeWater = Item("Safe Water", 0, 1, gear, "Boiled, clean water.");
		safeWater.waterTab = true;
		safeWater.gameObject.AddComponent<CanBeDrink>().customHydrationValue = 200;
		MultipleRemaining rainWater = Counted("Rain_Catcher_Water");
		// The rain-water counter gets a component that, going by its type, clears its count when
		// the raincatcher breaks. Its object is moved under the raincatcher further down.
		rainWater.gameObject.AddComponent<RemoveRemainingWhenRainCatcherBreaks>();
		CollectWaterHandler collectWater = Add<CollectWaterHandler>("collectWater");
		collectWater.scenarioHandler = travel.scenarioHandler;
		collectWater.gamedifficulty = gamestate.gameDifficulty;
		collectWater.filledRainCatcher = rainWater;
		collectWater.waterPuddle = Stat("Water_Puddle", 0, 1);
		collectWater.emptyBottles = emptyBottles;
		collectWater.bottleOfSafeWater = safeWater;
		// The lake-water counter is the unsafe bottle for collecting, filling and boiling alike.
		// Filling and boiling therefore move the same count, while boiling feeds the boiled-water
		// counter.
		collectWater.bottleofUnsafeWater = lakeWater;
		WaterAction fillBottles = Add<WaterAction>("waterAction");
		fillBottles.waterBottleEmptyGO = emptyBottles;
		fillBottles.waterBottleUnsafeWaterGO = lakeWater;
		BoilWaterHandler boil = Add<BoilWaterHandler>("boilWater");
		boil.unsafeWaterBottles = lakeWater;
		boil.safeWaterBottles = safeWater;
		boil.genericActionHandler = actions;
		boil.boilwaterclip = new AudioClip();
		// The warning sits on the water screen and reads the water handler to decide whether the
		// no-water-source button shows.
		ShowNoWaterSourceWarning noWater = Add<ShowNoWaterSourceWarning>("waterSourceCheck", Screen("waterScreen").transform);
		noWater.waterHandler = collectWater;
		noWater.showWarningGO = Button("noWaterSource", "THERE'S NO WATER SOURCE AROUND HERE", noWater.transform);

		// the bushcraft screen: the lean-to on the location's shelter spot, and the raincatcher whose
		// water is caught only once it stands
		MultipleRemaining spot = Counted("Shelter_Spot");
		MultipleRemaining leanTo = Counted("Lean_To");
		MultipleRemaining tarp = Counted("Tarp");
		// Built camp parts and blueprints are two separate containers. A camp part's parent fields
		// point at one or the other depending on whether it is built.
		Transform campBuilt = Screen("builtCamp", true).transform, campBlueprints = Container("campBlueprints");
		// The raincatcher is at most one; it starts under the blueprints, with campBuilt as its
		// target after an increase and the blueprints as its target after the last one is used.
		MultipleRemaining raincatcher = Add<MultipleRemaining>("Raincatcher", campBlueprints);
		raincatcher.remainingMax = 1;
		raincatcher.parentAfterIncrease = campBuilt;
		raincatcher.parentAfterLastRemainingUsed = campBlueprints;
		rainWater.transform.SetParent(raincatcher.transform);
		// Both parent targets of the rain water are the raincatcher itself, the same parent it was
		// just given.
		rainWater.parentAfterIncrease = rainWater.parentAfterLastRemainingUsed = raincatcher.transform;
		// When the survivor travels, both the lean-to and the raincatcher are reset to 0, so a
		// camp does not follow the survivor to the next location.
		foreach (MultipleRemaining built in new[] { leanTo, raincatcher })
		{
			ResetOnTravel left = built.gameObject.AddComponent<ResetOnTravel>();
			left.difficulty = gamestate.gameDifficulty;
			left.setValueToMin = left.setValueToMax = 0;
		}
		Transform buildRecipes = Container("buildRecipes");
		// The item and count arrays pair up by index. The lean-to takes 1 shelter spot and 3 wood,
		// and the raincatcher 1 tarp and 1 wood. Neither recipe is blocked by having no knife.
		Recipe("Lean-To", buildRecipes, leanTo, 120, new[] { spot, wood }, new[] { 1, 3 }).noKnifePreventsCrafting = false;
		Recipe("Raincatcher", buildRecipes, raincatcher, 60, new[] { tarp, wood }, new[] { 1, 1 }).noKnifePreventsCrafting = false;
		GameObject bushcraft = Screen("bushcraftScreen");
		bushcraft.AddComponent<EnteredCampsite>();
		// The shelter spot and the lean-to drive several displays. The same two counters decide
		// the blueprint, the built view, the build action and the shelter button, so they switch
		// together.
		ShowShelterBuildButton shelterButton = Add<ShowShelterBuildButton>("shelterButton");
		shelterButton.canBuildShelter = spot;
		shelterButton.shelterRemaining = leanTo;
		shelterButton.enterShelterButtonGO = Button("enterShelterButton", "SHELTER", shelterButton.transform);
		ShowComponentBlueprint blueprint = bushcraft.AddComponent<ShowComponentBlueprint>();
		blueprint.canBeBuilt = spot;
		blueprint.hasBeenBuilt = leanTo;
		blueprint.componentBlueprint = Button("leanToBlueprint", "[LEAN-TO: 1 SHELTER SPOT, 3 WOOD]", bushcraft.transform);
		ShowCompletedShelterComponent leanToShown = bushcraft.AddComponent<ShowCompletedShelterComponent>();
		leanToShown.completedShelterComponent = leanTo;
		leanToShown.showGO = Button("leanToBuilt", "[LEAN-TO]", bushcraft.transform);
		ShowActionIfNotBuilt buildLeanTo = bushcraft.AddComponent<ShowActionIfNotBuilt>();
		buildLeanTo.canBuild = spot;
		buildLeanTo.shelterComponent = leanTo;
		buildLeanTo.buildAction = Button("buildLeanTo", "BUILD LEAN-TO", bushcraft.transform);
		ShowNotBuiltComponent raincatcherShown = bushcraft.AddComponent<ShowNotBuiltComponent>();
		raincatcherShown.hasBeenBuilt = raincatcher;
		raincatcherShown.componentBlueprint = Button("raincatcherBlueprint", "[RAINCATCHER: 1 TARP, 1 WOOD]", bushcraft.transform);
		raincatcherShown.componentBuilt = Button("raincatcherBuilt", "[RAINCATCHER]", bushcraft.transform);
		ShowMissingItemWarning needTarp = bushcraft.AddComponent<ShowMissingItemWarning>();
		needTarp.hasbeenBuilt = raincatcher;
		needTarp.requiresGear = tarp;
		needTarp.missingWarningGO = Button("needTarp", "A RAINCATCHER NEEDS A TARP", bushcraft.transform);
		// Build and collect buttons both belong to one component keyed on the raincatcher count,
		// so which of them shows follows that single counter.
		ShowActionIfHasBuiltRaincatcher rainActions = bushcraft.AddComponent<ShowActionIfHasBuiltRaincatcher>();
		rainActions.raincatcher = raincatcher;
		rainActions.buildRaincatcherGO = Button("buildRaincatcher", "BUILD RAINCATCHER", bushcraft.transform);
		rainActions.collectRainwaterGO = Button("collectRainwater", "COLLECT RAINWATER", bushcraft.transform);
		// The sleep-on-ground button follows the current location's dry-ground flag set in the
		// location loop above.
		ShowButtonIfOnDryGround dryGround = Add<ShowButtonIfOnDryGround>("dryGround");
		dryGround.locationHandler = travel;
		dryGround.go = Button("sleepOnGroundButton", "SLEEP ON THE GROUND", dryGround.transform);

		// exploring, and the encounters that collecting wood and exploring may bring from the day they start
		ExploreHandler explore = Add<ExploreHandler>("explore");
		explore.scenarioHandler = travel.scenarioHandler;
		// Three explore attempts per location. The stat starts and ends at 3, and the reset on
		// travel restores it to 3 when the survivor moves.
		explore.exploreAttemptsRemaining = Stat("Explore_Attempts", 3, 3, " EXPLORE ATTEMPTS LEFT");
		ResetOnTravel newArea = explore.exploreAttemptsRemaining.gameObject.AddComponent<ResetOnTravel>();
		newArea.difficulty = gamestate.gameDifficulty;
		newArea.setValueToMin = newArea.setValueToMax = 3;
		explore.genericActionHandler = actions;
		explore.exploreAudioClip = new[] { new AudioClip() };
		explore.lightsources = lightsources;
		explore.gametime = travel.gametime;
		explore.energy = energy;
		ShowExploreButton exploreButton = Add<ShowExploreButton>("exploreButtons");
		exploreButton.exploreActionsAvailableInThisLocation = explore.exploreAttemptsRemaining;
		exploreButton.exploreGO = Button("exploreButton", "EXPLORE", exploreButton.transform);
		exploreButton.huntingGO = Button("huntButton", "HUNT", exploreButton.transform);

		// Minor and major encounters are kept in separate screen containers, while every encounter
		// that has happened moves to the one shared pastEncounters container.
		EncounterHandler encounters = Add<EncounterHandler>("encounters");
		encounters.encounterContainer = Screen("minorEncounters", true).transform;
		encounters.majorEncountersTransform = Screen("majorEncounters", true).transform;
		Transform past = Container("pastEncounters");
		encounters.encountersHappenedToday = Stat("Encounters_Today", 0, 9);
		encounters.majorEncountersHappened = Stat("Major_Encounters", 0, 9);
		encounters.dayCount = gamestate.daysSurvived;
		encounters.milesFromSafety = travel.milesFromSafety;
		encounters.milesTraveled = travel.milesTraveled;
		encounters.difficulty = gamestate.gameDifficulty;
		// A start day of 0 lets encounters happen from the first day.
		encounters.dayWhenEncountersStartToHappen = 0;
		encounters.encounterScreen = Screen("encounterScreen");
		encounters.encounterDescription = Add<Text>("encounterText", encounters.encounterScreen.transform);
		// The raccoon takes 1 of forage[0], the Edible Berries counter. The kit takes nothing and
		// gives bandages. The wolves' count of 0 is overridden by reduceResourceToZero, which
		// takes all of the raw fish.
		Encounter(encounters.encounterContainer, past, "A raccoon got into my food and ate some BERRIES.", forage[0], 1, null);
		Encounter(encounters.encounterContainer, past, "I found an old first aid kit with BANDAGES.", null, 0, Counted("Bandages"));
		Encounter(encounters.majorEncountersTransform, past, "Wolves came at night and took all my RAW FISH.", Counted("Raw Fish"), 0, null).reduceResourceToZero = true;
	}

	// an encounter that may happen once: what it takes and what it gives
	static Encounter Encounter(Transform container, Transform past, string description, MultipleRemaining takes, int takesCount, MultipleRemaining gives)
	{
		// The name uses the container's child count read before this encounter is added. The first
		// in "minorEncounters" is "encounter0minorEncounters", so names stay distinct while each
		// encounter lands in the container.
		Encounter encounter = Add<Encounter>("encounter" + container.childCount + container.name, container);
		// A count of one sits on the encounter's own object. Its targets are the active container
		// after an increase and the past container once that one is used.
		MultipleRemaining once = encounter.gameObject.AddComponent<MultipleRemaining>();
		once.remainingCount = 1;
		once.parentAfterIncrease = container;
		once.parentAfterLastRemainingUsed = past;
		encounter.encounterDescription = description;
		encounter.reduceResource = takes;
		encounter.reduceResourceBy = takesCount;
		// With nothing to give, the encounter gets an empty array rather than null.
		encounter.produceResources = gives == null ? new MultipleRemaining[0] : new[] { gives };
		return encounter;
	}
}
