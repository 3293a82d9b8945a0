/*
 * Checks that an action's hours move the clock and raise the hourly, midnight and dawn events in
 * order, and that the HUD follows night and day.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameClockTests : GameTest
{
	readonly List<string> heard = new List<string>();

	[Fact]
	public void AnActionPassesItsHoursOnTheClockAndTheHudFollowsNightAndDawn()
	{
		// Registered before the start; the exact list at the first rest shows that none of these
		// four fired during startup or the time change.
		foreach (string e in new[] { "HourPassed", "AboutMidNightBegins", "DayBegins", "SurvivedAnotherDay" }) Messenger.AddListener(e, () => heard.Add(e));
		StartPausedGame();
		// 23:30 is 1410 minutes, and one hour of rest wraps it past midnight to 30.
		Stat("Minute_Of_Day").SetRemainingCountTo(23 * GameTimeTicks.MINUTES_PER_HOUR + 30);
		Engine.Step();
		Assert.True(Shown("nightText"));
		Assert.True(Shown("noShelterWarning"));

		Engine.Press("rest", "StartShortRest");
		Assert.Equal("RESTING", TextOf("actionTitle"));
		Assert.Equal("1 H 0 MIN", TextOf("actionTime"));
		Assert.Equal(30, Stat("Minute_Of_Day").GetRemainingCount());
		Assert.Equal(new[] { "HourPassed", "AboutMidNightBegins" }, heard);

		// resting through the dawn counts a day survived, and the HUD shows the day
		heard.Clear();
		Engine.Press("actions", "CloseActionUI");
		Engine.Press("rest", "StartResting");
		Engine.Press("rest", "StartShortRest");
		Engine.Press("rest", "StartShortRest");
		Engine.Step();
		// From 0:30 to 6:30 is six hours; the two short rests give 2, so StartResting gives 4, and
		// six hour events come before dawn's.
		Assert.Equal(6 * GameTimeTicks.MINUTES_PER_HOUR + 30, Stat("Minute_Of_Day").GetRemainingCount());
		Assert.Equal(1, Stat("Days_Survived").GetRemainingCount());
		Assert.Equal(new[] { "HourPassed", "HourPassed", "HourPassed", "HourPassed", "HourPassed", "HourPassed", "DayBegins", "SurvivedAnotherDay" }, heard);
		Assert.False(Shown("noShelterWarning"));
	}
}
