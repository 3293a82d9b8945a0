/*
 * Tests for wounds, bandages, rest, sleep and stamina. They work on paused games and move time
 * forward one hour at a time with clock.increaseMinutes, so every hourly change can be checked
 * exactly. UseItem opens an inventory row, uses it, closes the screen and steps a frame. heard
 * collects the messages the game sends in order, such as falling asleep or an achievement.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class RestAndWoundTests : GameTest
{
	readonly List<string> heard = new List<string>();

	void UseItem(string item)
	{
		Engine.Press("itemHandler", "OpenInventoryItem", item);
		Engine.Press("itemHandler", "ActionUse");
		// Closing the screen and stepping lets the action title and the wound markers update.
		Engine.Press("itemHandler", "CloseUI");
		Engine.Step();
	}

	[Fact]
	public void BandagesStopTheBleedingOfACanoeRiverGameAndAreNotWastedWithoutAWound()
	{
		StartPausedGame("HitMainMenuButtonNewGameLostWoods");
		Engine.Press("inventoryButton", "ToggleInventory");
		Engine.Press("inventoryAll", "Populate");
		Engine.Press("inventoryAll", "OpenInventory");
		Assert.Equal("BANDAGES", TextOf("inventoryItem5Name"));
		// The untreated marker for the open wound is shown until bandages are applied.
		Assert.True(Engine.Find("Open_WoundUntreated").activeInHierarchy);

		UseItem("inventoryItem5");
		Assert.Equal(0, Stat("Open_Wound").GetRemainingCount());
		// Applying bandages to a real wound uses one of the three.
		Assert.Equal(2, Stat("Bandages").GetRemainingCount());
		Assert.Equal("APPLYING BANDAGES", TextOf("actionTitle"));
		Assert.False(Engine.Find("Open_WoundUntreated").activeInHierarchy);
		int condition = Stat("Condition").GetRemainingCount();
		Engine.RunSeconds(2f);
		// Once the bleeding has stopped, 2 seconds go by without any loss of Condition.
		Assert.Equal(condition, Stat("Condition").GetRemainingCount());

		UseItem("inventoryItem5");
		// Without a wound the bandages are not used; a notification is shown instead.
		Assert.Equal(2, Stat("Bandages").GetRemainingCount());
		Assert.Equal("I DON'T HAVE A BLEEDING WOUND. NO NEED TO USE BANDAGES.", TextOf("notificationText"));
		Engine.RunSeconds(5f);
		Assert.False(Shown("notification"));
		Stat("Body_Heat").SetRemainingCountTo(100);
		Messenger.Broadcast("UseDrymoss");
		Messenger.Broadcast("UseHeatPack");
		// Each broadcast uses its item through the message alone: one Dry Moss is used, and the
		// Heat Pack raises Body_Heat from 100 to 1000.
		Assert.Equal(1, Stat("Dry Moss").GetRemainingCount());
		Assert.Equal(1000, Stat("Body_Heat").GetRemainingCount());
		Assert.Equal(0, Stat("Heat Pack").GetRemainingCount());
	}

	[Fact]
	public void AnOpenWoundWorsensByTheHourGetsInfectedAndRestingAndSleepingHealIt()
	{
		StartPausedGame();
		MultipleRemaining cut = Stat("Deep_Cut"), infection = Stat("Wound_Infection");
		// Infection odds of 0 keep the hourly checks from chance.
		cut.GetComponent<WoundInfection>().oddsOfInfectionPerHour = 0;
		clock.increaseMinutes(60);
		Assert.Equal(0, cut.GetRemainingCount());

		cut.IncreaseRemainingCountBy(10);
		Engine.Step();
		clock.increaseMinutes(60);
		// An open cut grows by one each hour: 10 becomes 11, while a cut at 0 stays at 0.
		Assert.Equal(11, cut.GetRemainingCount());
		Engine.Press("rest", "StartResting");
		// Resting takes the cut from 11 to 14, written as 11 + 4 - 1.
		Assert.Equal(11 + 4 - 1, cut.GetRemainingCount());
		Engine.Press("rest", "StartSleeping");
		// Sleeping takes it from 14 to 6, written as 14 - 12 + 4.
		Assert.Equal(14 - 12 + 4, cut.GetRemainingCount());
		Assert.Equal("SLEEPING", TextOf("actionTitle"));

		// the infection opens in the first hour of a long action and counts every hour after it
		cut.GetComponent<WoundInfection>().oddsOfInfectionPerHour = 100;
		clock.increaseMinutes(3 * GameTimeTicks.MINUTES_PER_HOUR);
		// During the three hours the cut grows by one each hour, from 6 to 9. The infection
		// reaches 5 and the fever 24.
		Assert.Equal(6 + 3, cut.GetRemainingCount());
		Assert.Equal(1 + 2 * (1 + 1), infection.GetRemainingCount());
		Assert.Equal(24, Stat("Fever").GetRemainingCount());
		Engine.Step();
		Assert.True(Engine.Find("Wound_InfectionUntreated").activeInHierarchy);
	}

	[Fact]
	public void HoursWithoutStaminaWarnThenPutTheSurvivorToSleep()
	{
		StartPausedGame();
		Messenger<int>.AddListener("FellAsleep", minutes => heard.Add("FellAsleep " + minutes));
		int energyAtSleep = 0;
		Messenger.AddListener("StartedSleeping", () => energyAtSleep = Stat("Energy").GetRemainingCount());
		Stat("Energy").SetRemainingCountTo(1500);
		Stat("Stamina").SetRemainingCountTo(0);
		Stat("Calories").IncreaseRemainingCountBy(500);
		clock.increaseMinutes(60);
		Assert.Equal("I'M TIRED. I NEED SOME REST.", TextOf("notificationText"));
		Assert.Equal(1, Engine.Vibrations);
		Stat("Stamina").SetRemainingCountTo(0);
		// Runs at most 10 hours and stops as soon as the survivor falls asleep.
		for (int hour = 0; hour < 10 && heard.Count == 0; hour++) clock.increaseMinutes(60);

		// Falling asleep on zero stamina lasts 240 minutes.
		Assert.Equal(new[] { "FellAsleep 240" }, heard);
		// a vibration at the first and the last alert hour, and one on falling asleep
		Assert.Equal(3, Engine.Vibrations);
		Assert.Equal("SLEEPING", TextOf("actionTitle"));
		// From the energy at the moment sleep began, 240 + 300 = 540 is taken away.
		Assert.Equal(energyAtSleep - 240 - 300, Stat("Energy").GetRemainingCount());
		Assert.InRange(Stat("Stamina").GetRemainingCount(), 8 - 4, 15);
		// Sleep resets the count of hours spent on zero stamina.
		Assert.Equal(0, Stat("Hours_On_Zero_Stamina").GetRemainingCount());
	}

	[Fact]
	public void AWoundFromTheDarkStopsBleedingByTheHour()
	{
		// The listener is added before the game starts, so no achievement broadcast is missed.
		Messenger.AddListener("UnlockAchievementOuch", () => heard.Add("UnlockAchievementOuch"));
		StartPausedGame();
		int energy = Stat("Energy").GetRemainingCount();
		Messenger.Broadcast("CollectingWoodAtNightWithoutLightsourceAndGotWound");
		Assert.Equal(new[] { "UnlockAchievementOuch" }, heard);
		Assert.Equal(1, Stat("Open_Wound").GetRemainingCount());
		// Getting this wound costs 400 energy.
		Assert.Equal(energy - 400, Stat("Energy").GetRemainingCount());
		clock.increaseMinutes(60);
		// An hour later the bleeding has stopped by itself and the fail text says so.
		Assert.Equal(0, Stat("Open_Wound").GetRemainingCount());
		Assert.Equal("Bleeding stopped", TextOf("failText"));
	}
}
