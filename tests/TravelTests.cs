/*
 * Tests travel between locations: path previews, the path generator, walk speed and energy cost,
 * getting lost at night, and winning by reaching safety. Each test starts a paused game from a
 * main-menu scenario and keeps that game's travel handler in travel. Stats are read and set by
 * name through Stat, and game time moves forward with clock.increaseMinutes. The default camping
 * trip starts 10 miles from safety, and the mile arithmetic below relies on that. heard collects
 * broadcast names for the victory test, which registers its listeners before the game starts.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class TravelTests : GameTest
{
	/// <summary>
	/// Names are added in the order the listeners fire, so the list can be compared with an
	/// expected sequence.
	/// </summary>
	readonly List<string> heard = new List<string>();
	MoveToLocationHandler travel;

	/// <summary>
	/// The camping trip is the default, and the director test passes the lost woods scenario
	/// instead.
	/// </summary>
	void StartTravel(string scenario = "HitMainMenuButtonNewGameCampingTrip")
	{
		StartPausedGame(scenario);
		travel = Engine.Find("travel").GetComponent<MoveToLocationHandler>();
	}

	[Fact]
	public void ThePathsAheadShowTheirLocationsInfoAndWalkTimeByDayAndHideItByNight()
	{
		StartTravel();
		string title = TextOf("pathATitle");
		Assert.Contains(title, new[] { "Lakeshore", "Pine Forest" });
		Assert.Equal("The way leads to " + title.ToUpper() + ".", TextOf("pathADescription"));
		// Each location names its weakness: the lakeshore has nothing to forage and the pine
		// forest has no water source.
		Assert.Equal(title == "Lakeshore" ? "NOTHING TO FORAGE." : "NO WATER SOURCE.", TextOf("pathAWeaknesses"));
		// seven miles at five miles an hour
		Assert.Equal("7 英里 需要1-2 小时 步行", TextOf("pathAMiles"));
		Assert.Equal("CHOOSE A PATH AND WALK TOWARDS SAFETY", TextOf("travelHintText"));

		// Ten hours later it is night, so the path title is hidden as ??? and the miles text is
		// empty.
		clock.increaseMinutes(10 * GameTimeTicks.MINUTES_PER_HOUR);
		Assert.Equal("???", TextOf("pathATitle"));
		Assert.Equal(string.Empty, TextOf("pathBMiles"));
	}

	[Fact]
	public void WalkingOnOffersTwoDifferentPlacesAndAGreatLocationOnceTheDirectorsMilesAreWalked()
	{
		// Seeding Random makes the generated paths the same on every run.
		Random.seed = 3;
		StartTravel("HitMainMenuButtonNewGameLostWoods");
		// On the first two walks the two paths differ and neither is Trapper Hut. On the third set
		// Trapper Hut appears as path A only.
		for (int walk = 0; walk < 2; walk++)
		{
			Assert.NotEqual(TextOf("pathATitle"), TextOf("pathBTitle"));
			Assert.NotEqual("Trapper Hut", TextOf("pathATitle"));
			Engine.Press("travel", "MoveFastToNextLocation");
			Engine.Press("actions", "CloseActionUI");
		}
		Assert.Equal("Trapper Hut", TextOf("pathATitle"));
		Assert.NotEqual("Trapper Hut", TextOf("pathBTitle"));
		// Once the great location is offered, Miles_To_Great_Location reads 10.
		Assert.Equal(10, Stat("Miles_To_Great_Location").GetRemainingCount());
	}

	[Fact]
	public void ThePathToSafetyComesWhenNoMilesAreLeftAndAnInjuredLegSlowsTheWalk()
	{
		StartTravel();
		NextLocationGenerator generator = Engine.Find("nextPaths").GetComponent<NextLocationGenerator>();
		Stat("Leg_Injury").SetRemainingCountTo(1);
		// With zero miles left, the generator offers Home Road as path A.
		Stat("Miles_From_Safety").SetRemainingCountTo(0);
		generator.GenerateNextPaths();
		Assert.Equal("Home Road", TextOf("pathATitle"));
		// UpdateTravelTimeAndMiles is called directly, so the miles text reflects the changed
		// stats without a Step.
		Engine.Find("pathA").GetComponent<TravelTimeAndMilesHandler>().UpdateTravelTimeAndMiles();
		Assert.Equal("Safety is near.", TextOf("pathAMiles"));
		// an injured leg slows the survivor to two miles an hour
		Assert.Equal(7 * GameTimeTicks.MINUTES_PER_HOUR / 2, travel.GetWalkTimeEstimate(generator.pathB.GetArriveToLocation()));
	}

	[Fact]
	public void WalkingMovesTheMilesTheClockAndTheLocationAndWalkingFastNeedsEnergy()
	{
		StartTravel();
		// The starting minute is kept so the test can check that a normal walk costs 240 minutes,
		// or four hours.
		int minute = Stat("Minute_Of_Day").GetRemainingCount();
		Engine.Press("travel", "MoveNormalSpeedToNextLocation");
		int walked = Stat("Miles_Traveled").GetRemainingCount();
		// A normal walk covers 6 to 8 miles, which are taken off the 10 miles to safety.
		Assert.InRange(walked, 6, 8);
		Assert.Equal(10 - walked, Stat("Miles_From_Safety").GetRemainingCount());
		Assert.Equal(minute + 240, Stat("Minute_Of_Day").GetRemainingCount());
		Assert.NotEqual("Pike Lake Cabin", travel.GetCurrentLocation().name);
		Assert.Equal("After walking for " + walked + " MILES I'm at " + travel.GetCurrentLocation().name.ToUpper() + ". ", TextOf("actionText"));
		// The Step hides the travel hint and refreshes the progress text.
		Engine.Step();
		Assert.False(Engine.Find("travelHintText").activeSelf);
		Assert.Equal(travel.GetCurrentLocation().name.ToUpper() + " / " + (10 - walked) + " MILES FROM SAFETY", TextOf("travelProgress"));

		// 399 is one calorie below the 400 a fast walk requires, so the walk is refused and no
		// miles are added.
		Stat("Energy").SetRemainingCountTo(399);
		Engine.Press("travel", "MoveFastToNextLocation");
		Assert.Equal("I DON'T HAVE THE ENERGY TO TRAVEL FAST. (REQUIRES 400 CAL)", TextOf("notificationText"));
		Assert.Equal(walked, Stat("Miles_Traveled").GetRemainingCount());

		// fast: two hours, and the energy it takes; with an injured leg only a mile or three
		Stat("Energy").SetRemainingCountTo(1000);
		// The leg injury is set before this fast walk, which keeps its distance to 1–3 miles while
		// the shown time stays at 2 H 0 MIN.
		Stat("Leg_Injury").SetRemainingCountTo(1);
		Engine.Press("travel", "MoveFastToNextLocation");
		Assert.Equal(1000 - 120 - 200, Stat("Energy").GetRemainingCount());
		Assert.InRange(Stat("Miles_Traveled").GetRemainingCount() - walked, 1, 3);
		Assert.Equal("2 H 0 MIN", TextOf("actionTime"));
	}

	[Fact]
	public void InTotalDarknessTheSurvivorMayGetLostAndGainNoMiles()
	{
		StartTravel();
		clock.increaseMinutes(15 * GameTimeTicks.MINUTES_PER_HOUR);
		Stat("Stamina").SetRemainingCountTo(15);
		// Fifteen hours on it is dark, and setting the odds to 100 makes sure the survivor gets
		// lost, so the miles from safety stay the same.
		travel.oddsOfGettingLostAtNight = 100;
		int miles = Stat("Miles_From_Safety").GetRemainingCount();
		Engine.Press("travel", "MoveNormalSpeedToNextLocation");
		Assert.Equal(miles, Stat("Miles_From_Safety").GetRemainingCount());
		Assert.StartsWith("Uh... in this darkness I'm not sure about directions any more.", TextOf("actionText"));
	}

	[Fact]
	public void WalkingTheLastMilesReachesSafetyWinsTheGameAndUnlocksItsAchievements()
	{
		// The expected order puts the normal-difficulty achievement before the camper win message.
		Messenger.AddListener("WonGameOnCamperDifficulty", () => heard.Add("WonGameOnCamperDifficulty"));
		Messenger.AddListener("AchievementWonGameOnNormalDifficulty", () => heard.Add("AchievementWonGameOnNormalDifficulty"));
		StartTravel();
		Stat("Miles_From_Safety").SetRemainingCountTo(1);
		// With one mile left, a normal walk reaches safety at once and activates victory.
		Engine.Press("travel", "MoveNormalSpeedToNextLocation");

		Assert.True(Engine.Find("victory").activeSelf);
		Assert.True(Engine.Find("gamestate").GetComponent<GameStateHandler>().WonByReachingSafety());
		Assert.Equal(new[] { "AchievementWonGameOnNormalDifficulty", "WonGameOnCamperDifficulty" }, heard);
		Assert.Contains(Analytics.Events, e => e.Item1 == "GameOverWonByReachingSafety");
		// After 2.1 seconds the closing dialogue shows, and one more second ends the cutscene.
		Engine.RunSeconds(2.1f);
		Assert.Equal("ALRIGHT... IT'S TIME TO HEAD HOME.", TextOf("dialogue"));
		Engine.RunSeconds(1f);
		Assert.False(Shown("cutscene"));
	}
}
