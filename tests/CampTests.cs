/*
 * Drives the camp actions (wood, water, shelter and exploring) through the game's own buttons,
 * then checks counts, on-screen texts and broadcast events. Hear records chosen event names into
 * heard in firing order, so tests can compare exact sequences. ArriveAt moves the current scenario
 * to another location so that location-dependent buttons and counts can be checked.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class CampTests : GameTest
{
	readonly List<string> heard = new List<string>();

	void Hear(params string[] events)
	{
		// Each lambda captures its own loop variable, so every listener records the name it was
		// added for rather than the last one in the array.
		foreach (string e in events) Messenger.AddListener(e, () => heard.Add(e));
	}

	// walks to a location of the scenario, as a walk there does
	static void ArriveAt(string location)
	{
		Scenario scenario = Engine.Find("travel").GetComponent<MoveToLocationHandler>().scenarioHandler.GetCurrentScenario();
		scenario.MoveToNewLocation(Engine.Find(location).GetComponent<ScenarioLocation>());
		// The tests read the new location's buttons, spots and counts only after this hour and the
		// frame that follows it.
		Engine.Find("gametime").GetComponent<GameTimeTicks>().increaseMinutes(60);
		Engine.Step();
	}

	[Fact]
	public void CollectingWoodByDayGivesMoreWithAnAxeAndInTheDarkNeedsALight()
	{
		StartPausedGame();
		Hear("CollectWoodActionHappened", "CompletedHeavyWork", "CollectWoodActionInDarknessHappened");
		Assert.False(Shown("collectWoodButton"));
		Engine.Press("collectWood", "CollectWood");
		// The game starts with 3 wood, and a daytime collection without an axe adds 2 or 3, so the
		// count ends between 5 and 6.
		Assert.InRange(Stat("Wood").GetRemainingCount(), 3 + 2, 3 + 3);
		Assert.Equal("COLLECTING WOOD", TextOf("actionTitle"));
		// The order is exact, and a daytime collection raises no darkness event.
		Assert.Equal(new[] { "CollectWoodActionHappened", "CompletedHeavyWork" }, heard);
		Stat("Axe").SetRemainingCountTo(1);
		Stat("Wood").SetRemainingCountTo(0);
		// A fixed seed makes the axe collection's roll repeat from run to run; starting from an
		// emptied count it adds 3 to 5.
		Random.seed = 77;
		Engine.Press("collectWood", "CollectWood");
		Assert.InRange(Stat("Wood").GetRemainingCount(), 3, 5);
		// the message counts the wood that was added
		Assert.Equal("Used AXE to collect WOOD (" + Stat("Wood").GetRemainingCount() + "). ", TextOf("actionText"));

		clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		Stat("Stamina").SetRemainingCountTo(15);
		Stat("Axe").SetRemainingCountTo(0);
		Stat("Wood").SetRemainingCountTo(0);
		Engine.Press("collectWood", "CollectWood");
		// In the dark, with neither axe nor light, a collection yields at most one wood.
		Assert.InRange(Stat("Wood").GetRemainingCount(), 0, 1);
		Assert.Equal("COLLECTING WOOD IN THE DARKNESS", TextOf("actionTitle"));
		Stat("Flashlight").SetRemainingCountTo(1);
		// Cleared so that the next assertion sees only what the lit attempt raised.
		heard.Clear();
		Engine.Press("collectWood", "CollectWood");
		Assert.StartsWith("Finding wood in the darkness is tough, good thing I have a lightsource with me.", TextOf("actionText"));
		Assert.Contains("CollectWoodActionInDarknessHappened", heard);

		Engine.Press("collectWood", "BlockedByBullMoose");
		Assert.Equal("THERE'S A HUGE BULL MOOSE STANDING NEARBY. I CANNOT FORAGE UNTIL THAT BEAST HAS LEFT THE AREA.", TextOf("notificationText"));
		ArriveAt("Pine Forest");
		Assert.True(Shown("collectWoodButton"));
	}

	[Fact]
	public void WaterIsCollectedWhereThereIsASourceOrRainAndBoiledSafe()
	{
		StartPausedGame();
		Engine.Press("collectWater", "CollectWater");
		Assert.Equal("Filled empty bottles with unsafe water.", TextOf("actionText"));
		// The three empty bottles become three bottles of lake water and none stay empty, so the
		// second press has nothing to fill.
		Assert.Equal(3, Stat("Lake Water").GetRemainingCount());
		Assert.Equal(0, Stat("Empty Bottle").GetRemainingCount());
		Engine.Press("collectWater", "CollectWater");
		Assert.Equal("No empty bottles", TextOf("actionTitle"));
		Engine.Press("boilWater", "BoilWater");
		Assert.Equal("Purified all my unsafe water. I now have 3 bottles full of purified water.", TextOf("actionText"));
		Assert.Equal(3, Stat("Safe Water").GetRemainingCount());
		Engine.Press("boilWater", "BoilWater");
		Assert.Equal("I don't have any unsafe water with me.", TextOf("failText"));

		ArriveAt("Pine Forest");
		// The water screen must be active for its no-source notice to show after the frame.
		Engine.Press("waterScreen", "SetActive", "true");
		Engine.Step();
		Assert.True(Shown("noWaterSource"));
		Stat("Empty Bottle").SetRemainingCountTo(2);
		Engine.Press("collectWater", "CollectWater");
		Assert.Equal("There's no water source around here.", TextOf("actionText"));
		Stat("Raincatcher").SetRemainingCountTo(1);
		// A raincatcher that holds water counts as a source and hides the notice after the next
		// frame.
		Stat("Rain_Catcher_Water").SetRemainingCountTo(10);
		Engine.Step();
		Assert.False(Shown("noWaterSource"));
		Engine.Press("collectWater", "CollectWaterFromRaincatcher");
		// From the raincatcher the 2 empty bottles fill with safe water, 3 + 2 = 5, while its
		// water drops from 10 to 9.
		Assert.Equal(5, Stat("Safe Water").GetRemainingCount());
		Assert.Equal(9, Stat("Rain_Catcher_Water").GetRemainingCount());
	}

	[Fact]
	public void TheLeanToIsBuiltOnTheLocationsShelterSpotAndTheRaincatcherNeedsATarp()
	{
		StartPausedGame();
		Hear("EnteredCampsitePage");
		Engine.Press("bushcraftScreen", "SetActive", "true");
		Engine.Press("bushcraftScreen", "Enter");
		Engine.Step();
		// Together, activating and entering the screen raise the entry event exactly once.
		Assert.Equal(new[] { "EnteredCampsitePage" }, heard);
		Assert.True(Shown("buildLeanTo"));
		Assert.True(Shown("needTarp"));
		Engine.Press("crafting", "CraftGivenRecipe", "recipeLean-To");
		Engine.Step();
		// Building uses the location's one shelter spot and all 3 starting wood, and the shelter
		// handler then reports a built shelter.
		Assert.Equal(1, Stat("Lean_To").GetRemainingCount());
		Assert.Equal(0, Stat("Shelter_Spot").GetRemainingCount());
		Assert.Equal(0, Stat("Wood").GetRemainingCount());
		Assert.True(Engine.Find("shelters").GetComponent<ShelterHandler>().HasBuiltShelter());
		Assert.True(Shown("leanToBuilt"));
		Assert.False(Shown("buildLeanTo"));
		Assert.False(Shown("leanToBlueprint"));

		Stat("Tarp").SetRemainingCountTo(1);
		Stat("Wood").SetRemainingCountTo(1);
		Engine.Step();
		Assert.False(Shown("needTarp"));
		Engine.Press("crafting", "CraftGivenRecipe", "recipeRaincatcher");
		Engine.Step();
		Assert.True(Shown("raincatcherBuilt"));
		Assert.True(Shown("collectRainwater"));
		Assert.False(Shown("buildRaincatcher"));

		// what was built stays behind when the survivor walks on; the next location offers its own spot
		ArriveAt("Pine Forest");
		// On arrival both built items drop to 0 and the shelter handler reports none built.
		Assert.Equal(0, Stat("Lean_To").GetRemainingCount());
		Assert.Equal(0, Stat("Raincatcher").GetRemainingCount());
		Assert.Equal(1, Stat("Shelter_Spot").GetRemainingCount());
		Assert.False(Engine.Find("shelters").GetComponent<ShelterHandler>().HasBuiltShelter());
	}

	[Fact]
	public void ExploringFindsWhatTheLocationOffersUntilItIsExploredAndEncountersHappenOnceADay()
	{
		StartPausedGame();
		// no encounter today, that might take what was found
		Stat("Encounters_Today").SetRemainingCountTo(1);
		// nothing to forage at the cabin: the area is explored at once
		Engine.Press("explore", "Explore");
		Assert.Equal(" I couldn't find anything useful.", TextOf("actionText"));
		Engine.Step();
		Assert.False(Shown("exploreButton"));

		ArriveAt("Pine Forest");
		Assert.True(Shown("exploreButton"));
		// Only the combined count of these three items is compared before and after, so it does
		// not matter which one is found.
		string[] forage = { "Edible Berries", "Dry Moss", "Wood" };
		int before = 0, after = 0;
		foreach (string item in forage) before += Stat(item).GetRemainingCount();
		Engine.Press("explore", "Explore");
		foreach (string item in forage) after += Stat(item).GetRemainingCount();
		Assert.StartsWith("I found ", TextOf("actionText"));
		// One explore adds 1 or 2 items in total and leaves 2 explore attempts.
		Assert.InRange(after - before, 1, 2);
		Assert.Equal(2, Stat("Explore_Attempts").GetRemainingCount());

		// far along the way encounters happen more often, at most one a day
		Stat("Encounters_Today").SetRemainingCountTo(0);
		Stat("Miles_Traveled").SetRemainingCountTo(50);
		// Broadcasting the exploring event directly rolls for an encounter without pressing
		// explore; the loop stops at the first encounter or after 60 tries.
		for (int i = 0; i < 60 && !Shown("encounterScreen"); i++) Messenger.Broadcast("StartedExploringTheArea");
		Assert.True(Shown("encounterScreen"));
		Assert.Contains(TextOf("encounterText"), new[] { "A raccoon got into my food and ate some BERRIES.", "I found an old first aid kit with BANDAGES." });
		// The encounter used up the day's one allowance and added one child under minorEncounters;
		// twelve hours later the count is back to 0.
		Assert.Equal(1, Stat("Encounters_Today").GetRemainingCount());
		Assert.Single(Engine.Find("minorEncounters").transform);
		clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		Assert.Equal(0, Stat("Encounters_Today").GetRemainingCount());
	}
}
