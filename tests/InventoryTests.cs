/*
 * Inventory tests that drive the screen the way a player would: Engine.Press calls a named method
 * on a named scene object, Engine.Step runs a frame, and the assertions read the displayed text
 * and visibility. OpenInventory must run first in each test. It starts a game, caches the Calories
 * counter, pauses game time and opens the chosen tab. Item and calories give direct access to the
 * MultipleRemaining counts behind the screen. Message listeners write into heard, so the order in
 * which the game broadcasts can be compared. xUnit builds a new instance for each test, so heard
 * starts empty every time.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	/// <summary>
	/// Filled by Messenger listeners in the order the events arrive; each test compares it against
	/// the exact expected sequence.
	/// </summary>
	readonly List<string> heard = new List<string>();
	MultipleRemaining calories;

	/// <summary>
	/// Game time is paused before the inventory opens, so hourly ticks cannot change counts while a
	/// test is checking them. The final Step lets the opened tab draw its rows.
	/// </summary>
	void OpenInventory(string tab = "inventoryAll")
	{
		StartNewGame();
		calories = Engine.Find("Calories").GetComponent<MultipleRemaining>();
		Engine.Find("gametime").GetComponent<GameTimeTicks>().PauseGame();
		Engine.Press("inventoryButton", "ToggleInventory");
		Engine.Press(tab, "Populate");
		Engine.Press(tab, "OpenInventory");
		Engine.Step();
	}

	/// <summary>
	/// Opens the item screen for a list row by its row name (for example "inventoryItem1"), not by
	/// the item's name. The Step lets the screen fill in its text.
	/// </summary>
	void Open(string item)
	{
		Engine.Press("itemHandler", "OpenInventoryItem", item);
		Engine.Step();
	}

	static MultipleRemaining Item(string name)
	{
		return Engine.Find(name).GetComponent<MultipleRemaining>();
	}

	[Fact]
	public void ATabListsTheItemsOfItsKindThatHaveSomeLeft()
	{
		OpenInventory("inventoryFood");
		Assert.Equal("EDIBLE BERRIES", TextOf("inventoryItem1Name"));
		Assert.Equal("2 剩余的", TextOf("inventoryItem1Remaining"));
		Assert.Equal("RAW FISH", TextOf("inventoryItem2Name"));
		// The Space field shows how much carry space the item takes, not how many are left.
		Assert.Equal("2", TextOf("inventoryItem2Space"));
		// Only the two food items with a count above zero get rows, so a third row stays hidden.
		Assert.False(Shown("inventoryItem3Name"));

		// Toggling the same button a second time closes the inventory and hides its rows.
		Engine.Press("inventoryButton", "ToggleInventory");
		Assert.False(Shown("inventoryItem1Name"));
	}

	[Fact]
	public void EatingGivesCaloriesAndAchievementsAndTheLastOneClosesTheScreen()
	{
		Messenger.AddListener("UnlockAchievementBerries", () => heard.Add("UnlockAchievementBerries"));
		OpenInventory();
		Open("inventoryItem1");
		Assert.Equal("EDIBLE BERRIES", TextOf("itemName"));
		Assert.Equal("Sweet wild berries. 卡路里150.", TextOf("itemDescription"));
		Assert.Equal("2 剩余的", TextOf("itemRemaining"));
		Assert.True(Shown("eatButton"));
		Assert.False(Shown("drinkButton"));
		Assert.False(Shown("disassembleButton"));
		Assert.False(Shown("useButton"));
		Assert.True(Shown("throwAwayButton"));

		Engine.Press("itemHandler", "ActionEat");
		// Calories start at 0, so each berry adds its listed 150: 0 to 150, then 300 after the
		// second.
		Assert.Equal(150, calories.GetRemainingCount());
		Assert.Equal("1 剩余的", TextOf("itemRemaining"));
		Assert.Equal("ATE EDIBLE BERRIES", TextOf("notificationText"));
		Engine.Press("itemHandler", "ActionEat");
		Assert.Equal(300, calories.GetRemainingCount());
		// The achievement event is broadcast on every eat, not only the first time.
		Assert.Equal(new[] { "UnlockAchievementBerries", "UnlockAchievementBerries" }, heard);
		// Eating the last berry closes the item screen, and the emptied row disappears from the
		// list.
		Assert.False(Shown("itemScreen"));
		Assert.False(Shown("inventoryItem1"));
	}

	[Fact]
	public void FoodOrWaterWithParasitesSpoilsAndGivesNothing()
	{
		Messenger.AddListener("AteSpoiledFood", () => heard.Add("AteSpoiledFood"));
		Messenger.AddListener("DrinkingSpoiledWater", () => heard.Add("DrinkingSpoiledWater"));
		Messenger<int>.AddListener("ConsumedSomethingThatReducesThirst", thirst => heard.Add("thirst " + thirst));
		OpenInventory();
		// Odds of 100 make spoiling certain, so the outcome does not depend on chance.
		Item("Raw Fish").GetComponent<Parasites>().oddsOfParasites = 100;
		Item("Lake Water").GetComponent<Parasites>().oddsOfParasites = 100;

		Open("inventoryItem2");
		Engine.Press("itemHandler", "ActionEat");
		Open("inventoryItem3");
		Assert.True(Shown("drinkButton"));
		Engine.Press("itemHandler", "ActionDrink");

		Item("Lake Water").GetComponent<Parasites>().oddsOfParasites = 0;
		Engine.Press("itemHandler", "ActionDrink");

		// Only the final drink, with odds set to 0, gets through and reports thirst 200. The
		// spoiled fish adds no calories, so Calories stays at 0.
		Assert.Equal(new[] { "AteSpoiledFood", "DrinkingSpoiledWater", "thirst 200" }, heard);
		Assert.Equal(0, calories.GetRemainingCount());
		Assert.Equal(0, Item("Raw Fish").GetRemainingCount());
		Assert.Equal(0, Item("Lake Water").GetRemainingCount());
	}

	[Fact]
	public void DisassemblingGivesThePartsAndReopensOnTheFirstOne()
	{
		OpenInventory();
		Open("inventoryItem4");
		Assert.Equal("DISASSEMBLE", TextOf("disassembleButton"));
		Assert.Equal("Rope, Tarp", TextOf("disassembleToGet"));

		// Disassembling removes the Broken Tent and adds one of each part listed in
		// disassembleToGet.
		Engine.Press("itemHandler", "ActionDisassemble");

		Assert.Equal(0, Item("Broken Tent").GetRemainingCount());
		Assert.Equal(1, Item("Rope").GetRemainingCount());
		Assert.Equal(1, Item("Tarp").GetRemainingCount());
		Assert.Equal("得到 ROPE, TARP", TextOf("notificationText"));
		// After disassembling, the item screen reopens on the first part (Rope) instead of
		// closing, and Rope offers no throw-away button.
		Assert.True(Shown("itemScreen"));
		Assert.Equal("Rope", TextOf("itemName"));
		Assert.False(Shown("throwAwayButton"));
	}

	[Fact]
	public void UsingBroadcastsTheItemsEventAndThrowingAwayDropsOne()
	{
		Messenger.AddListener("UseBandages", () => heard.Add("UseBandages"));
		OpenInventory();
		Open("inventoryItem5");
		Assert.Equal("APPLY", TextOf("useButton"));

		Engine.Press("itemHandler", "ActionUse");
		// Use broadcasts the item's own event name, here UseBandages.
		Assert.Equal(new[] { "UseBandages" }, heard);

		Engine.Press("itemHandler", "ActionThrowAway");
		// After one use and one throw-away, 2 Bandages remain.
		Assert.Equal(2, Item("Bandages").GetRemainingCount());
		Assert.Equal("扔掉 BANDAGES", TextOf("notificationText"));
	}

	[Fact]
	public void CarrySpaceCountsWhatIsCarriedAgainstTheMaximumAndTheTravelScreenWarns()
	{
		OpenInventory();
		Assert.Equal("11 / 12", TextOf("carrySpaceUsedOfMax"));
		Assert.Equal("11", TextOf("carrySpaceUsedText"));
		Assert.Equal("/ 12", TextOf("carrySpaceMaxText"));
		Assert.True(Shown("travelButtons"));
		Assert.False(Shown("tooMuchToTravel"));

		// One more Tarp raises the used space from 11 to 15, so a Tarp takes 4 units. That goes
		// over the maximum of 12, which swaps the travel buttons for the warning.
		Item("Tarp").IncreaseRemainingCountByOne();
		// The carry-space text here is refreshed by the InventoryRefreshCompleted message followed
		// by a Step.
		Messenger.Broadcast("InventoryRefreshCompleted");
		Engine.Step();
		Assert.Equal("15 / 12", TextOf("carrySpaceUsedOfMax"));
		Assert.True(Shown("tooMuchToTravel"));
		Assert.False(Shown("travelButtons"));

		// With the Backpack at zero, used space falls by 2 (15 to 13) and the maximum falls from
		// 12 to 6.
		Item("Backpack").ReduceRemainingCountToZero();
		Engine.Step();
		Assert.Equal("13 / 6", TextOf("carrySpaceUsedOfMax"));
	}
}
