/*
 * Checks conditions that change as time passes: rain and the raincatcher, hunger and tiredness by
 * the hour, cold against shelter, wounds draining condition, and the clock with play time. Most
 * tests pause the clock and push it forward with increaseMinutes so that only those minutes count,
 * while RunSeconds runs real frames. The cold and real-time tests run the clock to see effects
 * that accrue only while the game runs.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConditionOverTimeTests : GameTest
{

	[Fact]
	public void RainFallsRunsOutFillsABuiltRainCatcherAndComesBackAfterTheClearDays()
	{
		// Set before the game starts so that the rain rolled at the start is the same on every
		// run.
		Random.seed = 4;
		StartPausedGame();
		MultipleRemaining rain = Stat("Rain"), rainCatcher = Stat("Rain_Catcher_Water");
		Assert.InRange(rain.GetRemainingCount(), 100, 180);
		Assert.True(rain.GetComponent<AudioSource>().isPlaying);
		Assert.True(rain.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal("RAIN, NO SHELTER, NO KNIFE", TextOf("conditionText"));

		// only a built raincatcher catches the rain
		clock.increaseMinutes(1);
		Assert.Equal(0, rainCatcher.GetRemainingCount());
		Stat("Raincatcher").IncreaseRemainingCountByOne();
		Engine.Step();
		int caught = rainCatcher.GetRemainingCount();
		clock.increaseMinutes(10);
		// Once built, the catcher gains 2 per minute of rain, so 10 minutes add 20.
		Assert.Equal(caught + 20, rainCatcher.GetRemainingCount());
		clock.increaseMinutes(200);
		Engine.RunSeconds(5f);
		Assert.True(rain.HasNothingRemaining());
		Assert.False(rain.GetComponent<AudioSource>().isPlaying);
		Assert.True(rain.GetComponent<ParticleSystem>().isStopped);
		Assert.Equal("NO KNIFE", TextOf("conditionText"));

		// the clear days run out by the day; with none left it rains again around noon or midnight, and the next
		// clear days are rolled
		for (int halfDay = 0; halfDay < 20 && rain.HasNothingRemaining(); halfDay++)
		{
			// Each half-day step crosses a noon or a midnight; at most 20 steps, ten days, are
			// tried.
			clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		}
		Assert.True(rain.HasOneOrMoreRemaining());
		// The newly rolled clear days fall between 0 and 2.
		Assert.InRange(Stat("Clear_Days").GetRemainingCount(), 0, 2);
	}

	[Fact]
	public void DawnAndDuskCountDaysWithoutFoodUntilTheSurvivorEatsAndHoursTireAndSpoil()
	{
		StartPausedGame();
		MultipleRemaining daysWithoutFood = Stat("Days_Without_Food"), condition = Stat("Condition");
		int conditionBefore = condition.GetRemainingCount();
		// each hour tires the survivor, twice as much with no calories eaten, and the raw fish rots in four
		clock.increaseMinutes(4 * GameTimeTicks.MINUTES_PER_HOUR);
		// Stamina starts at 15 and loses 2 per hour with no calories eaten: 15 - 2 × 4 = 7.
		Assert.Equal(15 - 2 * 4, Stat("Stamina").GetRemainingCount());
		Assert.Equal(0, Stat("Raw Fish").GetRemainingCount());
		Assert.Equal(1, Stat("Rotten Fish").GetRemainingCount());

		clock.increaseMinutes(8 * GameTimeTicks.MINUTES_PER_HOUR);
		Assert.Equal(1, daysWithoutFood.GetRemainingCount());

		// a good meal: the stamina lasts the night, and at the next nightfall the days without food are forgotten
		Stat("Calories").IncreaseRemainingCountBy(2500);
		Stat("Stamina").SetRemainingCountTo(15);
		clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		Assert.Equal(1, Stat("Wild_Berries").GetRemainingCount());
		// a new day costs a point of condition, and one more with energy run low
		Assert.True(Stat("Energy").IsLow());
		// This is the starting condition minus 1 for the new day and 1 for low energy.
		Assert.Equal(conditionBefore - 2, condition.GetRemainingCount());
		clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		Assert.Equal(0, daysWithoutFood.GetRemainingCount());
	}

	[Fact]
	public void ColdWearsDownTheMaxBodyHeatWhileTheGameRunsAndABuiltShelterWarms()
	{
		StartPausedGame();
		MultipleRemaining bodyheat = Stat("Body_Heat"), maxBodyheat = Stat("Max_Body_Heat");
		bodyheat.SetRemainingCountTo(0);
		Engine.RunSeconds(1f);
		// While paused, a second of frames leaves max body heat at 1000 even with body heat at
		// zero.
		Assert.Equal(1000, maxBodyheat.GetRemainingCount());
		Assert.Equal(1f, Engine.Find("bodyHeatTitleText").GetComponent<Text>().color.r);
		Assert.Equal(0.25f, Engine.Find("bodyHeatTitleText").GetComponent<Text>().color.g);

		clock.ResumeGame();
		Engine.RunSeconds(1f);
		// While running, one second at zero body heat takes 10 from the max.
		Assert.Equal(1000 - 10, maxBodyheat.GetRemainingCount());

		clock.increaseMinutes(10 * GameTimeTicks.MINUTES_PER_HOUR);
		Engine.Step();
		Assert.True(Engine.Find("noShelterWarning").activeSelf);
		Stat("Lean_To").IncreaseRemainingCountByOne();
		Engine.RunSeconds(1f);
		// Raising the lean-to count moves its object under builtShelters; a second later body heat
		// reads 10, shelter quality reads 60 and the warning is gone.
		Assert.Equal("builtShelters", Stat("Lean_To").transform.parent.name);
		Assert.Equal(10, bodyheat.GetRemainingCount());
		Assert.Equal(60, Stat("Shelter_Quality").GetRemainingCount());
		Assert.False(Engine.Find("noShelterWarning").activeSelf);
	}

	[Fact]
	public void ABleedingWoundOrASnakeBiteWearDownTheConditionAndTheHudSaysSo()
	{
		StartPausedGame("HitMainMenuButtonNewGameLostWoods");
		MultipleRemaining condition = Stat("Condition");
		// The Lost Woods start is bleeding, and each minute costs one condition point: 10 over 10
		// minutes.
		Assert.Equal("BLEEDING, NO KNIFE", TextOf("conditionText"));
		int before = condition.GetRemainingCount();
		clock.increaseMinutes(10);
		Assert.Equal(before - 10, condition.GetRemainingCount());

		// with no energy left the wound bleeds twice as fast
		Stat("Energy").SetRemainingCountTo(0);
		before = condition.GetRemainingCount();
		clock.increaseMinutes(10);
		// At zero energy the loss is 20 over 10 minutes.
		Assert.Equal(before - 20, condition.GetRemainingCount());

		Stat("Open_Wound").SetRemainingCountTo(0);
		Stat("Snakebite").SetRemainingCountTo(1);
		Engine.Step();
		before = condition.GetRemainingCount();
		clock.increaseMinutes(10);
		// A snakebite in place of the wound drains 10 over 10 minutes, and the HUD names it
		// shallow breathing.
		Assert.Equal(before - 10, condition.GetRemainingCount());
		Engine.Step();
		Assert.Equal("SHALLOW BREATHING, NO KNIFE", TextOf("conditionText"));
		Assert.Equal("0", TextOf("EnergyDialValue"));
		Assert.Equal(1f, Engine.Find("EnergyDialValue").GetComponent<Text>().color.r);
		// The injuries bar fills by condition over 100, so a condition of 80 would show 0.8.
		Assert.Equal((before - 10) / 100f, Engine.Find("injuriesFill").GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void RealTimeTicksTheClockAndPlayTimeUntilPausedAndThePauseScreenTellsTheGame()
	{
		StartNewGame();
		MultipleRemaining playTime = Stat("Play_Time_Seconds"), minuteOfDay = Stat("Minute_Of_Day");
		int before = playTime.GetRemainingCount(), minute = minuteOfDay.GetRemainingCount();
		Engine.RunSeconds(3.05f);
		// While running, each real second ticks one play second and one game minute, so 3.05
		// seconds give 3 of each.
		Assert.Equal(before + 3, playTime.GetRemainingCount());
		Assert.Equal(minute + 3, minuteOfDay.GetRemainingCount());

		Engine.Press("gametime", "PauseGame");
		Engine.RunSeconds(3f);
		Assert.Equal(before + 3, playTime.GetRemainingCount());
		Assert.Equal(minute + 3, minuteOfDay.GetRemainingCount());
		Assert.StartsWith("Playing scenario PIKE LAKE CABIN on CAMPER difficulty. Surviving as", TextOf("extraInfoText"));
		Engine.Press("gametime", "ResumeGame");
		Engine.RunSeconds(2.05f);
		// After resuming, 2.05 seconds add 2 more minutes: 3 + 2 = 5.
		Assert.Equal(minute + 5, minuteOfDay.GetRemainingCount());
	}
}
