// The survival scene's inventory: the survivor's items (kept in the save data), the tabs that list them,
// the item screen that eats, drinks, disassembles, uses and throws away, and the carry space.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds one inventory item as a count under the gear object, capped at 20, in the all tab.
	/// The space argument fills both space fields, so with 1 each item counts for 1, and with 0 for
	/// nothing. Both parent fields point back to gear, so the item stays under gear whether its
	/// count rises or runs out. Only a described item gets a NameAndInformation, with its name
	/// upper-cased ("Raw Fish" becomes "RAW FISH"). Rope and Tarp have none.
	/// </summary>
	static MultipleRemaining Item(string name, int count, int space, Transform gear, string description = null)
	{
		MultipleRemaining item = Add<MultipleRemaining>(name, gear);
		item.remainingCount = count;
		item.remainingMax = 20;
		item.takesSpace = space;
		item.takesAdditionalSpacePerRemaining = space;
		item.allTab = true;
		item.parentAfterIncrease = gear;
		item.parentAfterLastRemainingUsed = gear;
		if (description != null)
		{
			NameAndInformation information = item.gameObject.AddComponent<NameAndInformation>();
			information.itemName = name.ToUpper();
			information.description = description;
		}
		return item;
	}

	/// <summary>
	/// Creates the gear items first, then the item screen, the pooled list with its tabs, and the
	/// carry-space displays. The item handler is given the notifications and the calories count.
	/// The returned save list is the one both tabs read as their remaining array.
	/// </summary>
	static SaveDataArray Inventory(SmallNotificationHandler notifications, MultipleRemaining calories)
	{
		Transform gear = Screen("survivorGear", true).transform;
		MultipleRemaining berries = Item("Edible Berries", 2, 0, gear, "Sweet wild berries.");
		berries.foodTab = true;
		berries.gameObject.AddComponent<CanBeEaten>().receiveCalories = 150;
		MultipleRemaining fish = Item("Raw Fish", 1, 1, gear, "A fish from the lake.");
		fish.foodTab = true;
		CanBeEaten fishFood = fish.gameObject.AddComponent<CanBeEaten>();
		fishFood.receiveCalories = 300;
		fishFood.reduceThirstBy = 10;
		// The fish and the lake water each carry a parasite chance in percent, 30 and 50, that
		// Parasites rolls against.
		fish.gameObject.AddComponent<Parasites>().oddsOfParasites = 30;
		MultipleRemaining water = Item("Lake Water", 2, 1, gear, "Cold, but is it clean?");
		water.waterTab = true;
		CanBeDrink drink = water.gameObject.AddComponent<CanBeDrink>();
		drink.customHydrationValue = 200;
		water.gameObject.AddComponent<Parasites>().oddsOfParasites = 50;
		// Rope and Tarp start at 0 and get no tab of their own. They exist here because the tent's
		// disassembly lists their objects as what it produces.
		MultipleRemaining rope = Item("Rope", 0, 1, gear);
		MultipleRemaining tarp = Item("Tarp", 0, 2, gear);
		MultipleRemaining tent = Item("Broken Tent", 1, 2, gear, "Poles snapped, but the parts are good.");
		tent.gearTab = true;
		CanBeDisassembled parts = tent.gameObject.AddComponent<CanBeDisassembled>();
		// Disassembling the tent refers to the rope and tarp objects built just above, so they
		// must be created before this line.
		parts.producesPrefab = new[] { rope.gameObject, tarp.gameObject };
		MultipleRemaining bandages = Item("Bandages", 2, 0, gear, "Clean bandages.");
		bandages.gearTab = true;
		CanBeUsed use = bandages.gameObject.AddComponent<CanBeUsed>();
		use.useVerb = "APPLY";
		// Applying bandages only broadcasts this event name. The Wounds setup adds a
		// UseGearHandler and looks up this same Bandages object by name.
		use.eventToBroadcast = "UseBandages";
		MultipleRemaining backpack = Item("Backpack", 1, 1, gear, "More room to carry things.");
		backpack.increasesCarryingSpace = 6;
		Item("Outdoor Knife", 0, 1, gear, "A sharp knife.").gearTab = true;
		Item("Flashlight", 0, 1, gear, "Light in the dark.").gearTab = true;
		Item("Fishing Line", 0, 0, gear, "Line and a hook.").gearTab = true;
		// the survival scene fills its save list with everything counted
		SaveDataArray saveData = Add<SaveDataArray>("saveData");

		// the item screen
		InventoryItemSelectHandler itemHandler = Add<InventoryItemSelectHandler>("itemHandler");
		// The item handler gets its own AudioSource on its object.
		itemHandler.gameObject.AddComponent<AudioSource>();
		itemHandler.smallNotificationHandler = notifications;
		itemHandler.calories = calories;
		// The item screen starts inactive, because Screen defaults to inactive.
		GameObject itemScreen = Screen("itemScreen");
		itemHandler.selectedInventoryItemGO = itemScreen;
		itemHandler.itemNameUI = Add<Text>("itemName", itemScreen.transform);
		itemHandler.itemDescriptionUI = Add<Text>("itemDescription", itemScreen.transform);
		itemHandler.itemWeightUI = Add<Text>("itemSpace", itemScreen.transform);
		itemHandler.itemRemainingUI = Add<Text>("itemRemaining", itemScreen.transform);
		itemHandler.eatButton = Button("eatButton", "EAT", itemScreen.transform);
		itemHandler.drinkButton = Button("drinkButton", "DRINK", itemScreen.transform);
		// No label is set for the disassemble or use button. Each button is a Text object, so the
		// GetComponent on the next line returns that same Text for the handler to fill per item.
		itemHandler.disassembleButton = Button("disassembleButton", null, itemScreen.transform);
		itemHandler.disassembleButtonText = itemHandler.disassembleButton.GetComponent<Text>();
		itemHandler.disassembleToGetText = Add<Text>("disassembleToGet", itemHandler.disassembleButton.transform);
		itemHandler.useButton = Button("useButton", null, itemScreen.transform);
		itemHandler.itemUseVerbUI = itemHandler.useButton.GetComponent<Text>();
		itemHandler.throwAwayButton = Button("throwAwayButton", "THROW AWAY", itemScreen.transform);

		// the list of items, pooled, and the tab that fills it
		GameObject inventory = Screen("inventory", true);
		InventoryItemPoolHandler pool = Add<InventoryItemPoolHandler>("inventoryPool");
		pool.hiddenInventory = Screen("hiddenItems").transform;
		pool.visibleInventory = inventory.transform;
		// The pool has a fixed 20 rows, named inventoryItem1 to inventoryItem20. Each row starts
		// under the hidden parent with name, space and remaining texts.
		pool.inventoryItems = new InventoryItem[20];
		for (int i = 0; i < pool.inventoryItems.Length; i++)
		{
			InventoryItem item = Add<InventoryItem>("inventoryItem" + (i + 1), pool.hiddenInventory);
			item.itemNameUI = Add<Text>("inventoryItem" + (i + 1) + "Name", item.transform);
			item.weightUI = Add<Text>("inventoryItem" + (i + 1) + "Space", item.transform);
			item.remainingUI = Add<Text>("inventoryItem" + (i + 1) + "Remaining", item.transform);
			pool.inventoryItems[i] = item;
		}
		// The disassembly preview row also sits under the hidden parent, but it is kept outside
		// the pool's array.
		itemHandler.disassembleItem = Add<InventoryItem>("disassembledItem", pool.hiddenInventory);
		// Both tabs share the save list, the item handler and the pool. They differ only in the
		// flag set on each.
		InventoryTabHandler allTab = Tab("inventoryAll", saveData, itemHandler, pool);
		allTab.isAllTab = true;
		Tab("inventoryFood", saveData, itemHandler, pool).isFoodTab = true;
		InventoryShowHideHandler showHide = Add<InventoryShowHideHandler>("inventoryButton");
		showHide.inventory = Screen("inventoryPanel", true).transform;
		// The item list is moved under the inventory panel, so showing or hiding the panel carries
		// the list with it.
		inventory.transform.SetParent(showHide.inventory);
		showHide.hiddenInventory = Screen("inventoryClosed").transform;
		showHide.visibleInventory = Screen("inventoryOpen", true).transform;
		// The inventory is hidden as soon as the scene is built.
		showHide.HideInventory();

		// carry space, and the travel screen's warning
		InventorySpaceHandler space = Add<InventorySpaceHandler>("carrySpace");
		// Carry space reads the all tab, which holds every item, since Item sets allTab on each of
		// them.
		space.allInventory = allTab;
		space.isCarryingTooMuchToTravelHandler = Add<IsCarryingTooMuch>("travelScreen");
		// The too-much warning is a root-level object that starts inactive. The travel buttons
		// next to it stay active.
		space.isCarryingTooMuchToTravelHandler.carryingTooMuchWarningGO = Button("tooMuchToTravel", "I'M CARRYING TOO MUCH TO TRAVEL", null);
		space.isCarryingTooMuchToTravelHandler.carryingTooMuchWarningGO.SetActive(false);
		space.isCarryingTooMuchToTravelHandler.travelButtonsGO = Button("travelButtons", "TRAVEL", null);
		ShowInventorySpaceBar bar = Add<ShowInventorySpaceBar>("carrySpaceBar", showHide.inventory);
		bar.inventorySpaceHandler = space;
		bar.bar = Add<Image>("carrySpaceFill", bar.transform);
		bar.usedMaxText = Add<Text>("carrySpaceUsedOfMax", bar.transform);
		ShowCurrentCarrySpaceUsed used = Add<ShowCurrentCarrySpaceUsed>("carrySpaceUsed", showHide.inventory);
		used.carryCapacity = space;
		used.ui = Add<Text>("carrySpaceUsedText", used.transform);
		// The used-space text turns a light red (1, 0.25, 0.25) when over the maximum.
		used.overMaxColor = new Color(1f, 0.25f, 0.25f);
		ShowMaxCarryingSpace max = Add<ShowMaxCarryingSpace>("carrySpaceMax", showHide.inventory);
		max.carryCapacity = space;
		max.ui = Add<Text>("carrySpaceMaxText", max.transform);
		return saveData;
	}

	/// <summary>
	/// Wires a tab to the shared save list, item handler and pool. The caller sets which tab flag
	/// it carries.
	/// </summary>
	static InventoryTabHandler Tab(string name, SaveDataArray saveData, InventoryItemSelectHandler itemHandler, InventoryItemPoolHandler pool)
	{
		InventoryTabHandler tab = Add<InventoryTabHandler>(name);
		tab.remainingArray = saveData;
		tab.inventoryItemSelectHandler = itemHandler;
		tab.poolHandler = pool;
		return tab;
	}

	// a button's object, with its label
	static GameObject Button(string name, string label, Transform parent)
	{
		// The button is just a Text on a new object. With a null label, the Text's own text is
		// left untouched, and the object is returned for callers to toggle or extend.
		Text text = Add<Text>(name, parent);
		if (label != null) text.text = label;
		return text.gameObject;
	}
}
