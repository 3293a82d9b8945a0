/*
 * Covers crafting from recipes, shaving wood, lighting fires, and the recipes unlocked by gear,
 * difficulty and purchase. Tests press the crafting objects' methods and read the resulting
 * counts, texts and game minutes. A failed craft is checked both for its message and for leaving
 * counts untouched. Craftable tells whether a recipe object currently sits under craftableRecipes,
 * which is how the last test tells unlocked recipes apart.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class CraftingAndFireTests : GameTest
{
	readonly List<string> heard = new List<string>();

	static bool Craftable(string recipe)
	{
		// A recipe counts as craftable only while its object's parent is named craftableRecipes.
		return Engine.Find(recipe).transform.parent.name == "craftableRecipes";
	}

	[Fact]
	public void CraftingUsesThePartsGivesTheItemAndTakesItsTimeOrSaysWhatIsMissing()
	{
		// Added before the start; across the failed craft, the notify call and the successful
		// craft, the event fires exactly once.
		Messenger.AddListener("StartedCraftingItem", () => heard.Add("StartedCraftingItem"));
		StartPausedGame();
		Stat("Outdoor Knife").SetRemainingCountTo(1);
		Engine.Press("craftingScreen", "SetActive", "true");
		Engine.Step();
		// The selected recipe needs 2 wood and a rope, and the notice after the failed craft lists
		// both the needs and the current counts, with the starting 3 wood untouched.
		Assert.Equal("需要: Wood (2), Rope", TextOf("recipeSpearRequires"));
		Assert.True(Engine.Find("cannotCraft").activeSelf);
		Engine.Press("crafting", "CraftRecipe");
		Assert.Equal("I NEED WOOD (2), ROPE. I CURRENTLY HAVE WOOD (3), ROPE (0)", TextOf("notificationText"));
		Assert.Equal(3, Stat("Wood").GetRemainingCount());

		Stat("Rope").SetRemainingCountTo(1);
		int minute = Stat("Minute_Of_Day").GetRemainingCount();
		Engine.Press("crafting", "NotifyStartedCrafting");
		Engine.Press("crafting", "CraftRecipe");
		Assert.Equal(new[] { "StartedCraftingItem" }, heard);
		Assert.Equal(1, Stat("Spear").GetRemainingCount());
		Assert.Equal(1, Stat("Wood").GetRemainingCount());
		Assert.Equal(0, Stat("Rope").GetRemainingCount());
		// Success uses 2 wood and the rope, gives the spear and passes 60 game minutes.
		Assert.Equal(minute + 60, Stat("Minute_Of_Day").GetRemainingCount());
		Assert.Equal("Done: SPEAR.", TextOf("actionText"));

		Engine.Press("selectedRecipe", "SelectNext");
		Engine.RunSeconds(2f);
		// Two seconds after selecting the next recipe, the craftable list sits at x = -1250, the
		// cannot-craft notice is hidden and a previous-recipe button shows.
		Assert.Equal(-1250f, Engine.Find("craftableRecipes").transform.localPosition.x);
		Assert.False(Engine.Find("cannotCraft").activeSelf);
		Assert.True(Engine.Find("previousRecipe").activeSelf);
		Engine.Press("crafting", "CraftRecipe");
		// This recipe turns the last wood into one tinder.
		Assert.Equal(1, Stat("Tinder").GetRemainingCount());
		Assert.Equal(0, Stat("Wood").GetRemainingCount());
	}

	[Fact]
	public void ShavingWoodNeedsAKnifeOrAnAxeOrElseARockThatTakesLonger()
	{
		StartPausedGame();
		Engine.Press("crafting", "ShaveWood", "recipeTinder");
		// Without a knife or an axe the crafting route refuses and gives no tinder, while the
		// shaveWood button falls back to a rock at a cost of 30 minutes.
		Assert.Equal("I need a KNIFE or an AXE to shave wood.", TextOf("failText"));
		Assert.Equal(0, Stat("Tinder").GetRemainingCount());
		int minute = Stat("Minute_Of_Day").GetRemainingCount();
		Engine.Press("shaveWood", "ShaveWood");
		Assert.Equal("I used a rock to shave some wood. This takes ages without a knife.", TextOf("actionText"));
		Assert.Equal(minute + 30, Stat("Minute_Of_Day").GetRemainingCount());

		Stat("Axe").SetRemainingCountTo(1);
		Engine.Press("crafting", "ShaveWood", "recipeTinder");
		Stat("Outdoor Knife").SetRemainingCountTo(1);
		Engine.Press("shaveWood", "ShaveWood");
		// With an axe and then a knife, the two presses leave 3 tinder and no wood, and add only
		// 15 minutes on top of the rock's 30.
		Assert.Equal("THIS OUTDOOR KNIFE IS USEFUL. I SHAVED SOME WOOD AND GOT TINDER RIGHT AWAY.", TextOf("notificationText"));
		Assert.Equal(3, Stat("Tinder").GetRemainingCount());
		Assert.Equal(0, Stat("Wood").GetRemainingCount());
		Assert.Equal(minute + 30 + 15, Stat("Minute_Of_Day").GetRemainingCount());
		Engine.Press("shaveWood", "ShaveWood");
		Assert.Equal("I need WOOD to shave.", TextOf("failText"));
	}

	[Fact]
	public void AFireStartsWithAToolTinderAndWoodOnItsOddsAndAFailureCostsTheTime()
	{
		StartPausedGame();
		Engine.Press("fireScreen", "SetActive", "true");
		Engine.Step();
		Assert.False(Engine.Find("noFireTools").activeSelf);
		CraftingRecipe lighter = Engine.Find("recipeStartFireWithLighter").GetComponent<CraftingRecipe>();
		Engine.Press("fireStarter", "CraftGivenRecipe", "recipeStartFireWithLighter");
		Assert.Equal("I NEED LIGHTER, TINDER, WOOD. I CURRENTLY HAVE LIGHTER (1), TINDER (0), WOOD (3)", TextOf("notificationText"));

		Stat("Tinder").SetRemainingCountTo(2);
		// Odds below zero make the roll fail, and the failure still costs 15 minutes and one of
		// the 2 tinder.
		lighter.oddsOfSuccess = -30;
		int minute = Stat("Minute_Of_Day").GetRemainingCount();
		Engine.Press("fireStarter", "CraftGivenRecipe", "recipeStartFireWithLighter");
		Assert.Equal("It didn't work out this time.", TextOf("actionText"));
		Assert.Equal(minute + 15, Stat("Minute_Of_Day").GetRemainingCount());
		Assert.Equal(1, Stat("Tinder").GetRemainingCount());

		lighter.oddsOfSuccess = 100;
		Engine.Press("fireStarter", "CraftGivenRecipe", "recipeStartFireWithLighter");
		// Lighting is not immediate: the campfire reads 20 only 1.6 seconds later, and by then the
		// two tries have used both tinder and 2 of the 3 wood.
		Assert.Equal(0, Stat("Campfire").GetRemainingCount());
		Engine.RunSeconds(1.6f);
		Assert.Equal(20, Stat("Campfire").GetRemainingCount());
		Assert.Equal(0, Stat("Tinder").GetRemainingCount());
		Assert.Equal(1, Stat("Wood").GetRemainingCount());
		Stat("Dry Moss").SetRemainingCountTo(0);
		Engine.Step();
		// With no tinder and no dry moss, the need-tinder notice replaces the fire recipes.
		Assert.True(Engine.Find("needTinder").activeSelf);
		Assert.False(Engine.Find("fireRecipes").activeSelf);
	}

	[Fact]
	public void SpecialRecipesNeedTheirStartingGearTheSurvivorDifficultyOrTheFullGame()
	{
		StartPausedGame();
		Assert.True(Craftable("recipeSpear"));
		Assert.False(Craftable("recipeFishingRod"));
		Assert.False(Craftable("recipeFishTrap"));
		Assert.False(Craftable("recipeBow"));

		Engine.Press("currentPlayer", "TempReloadScene");
		Engine.Step();
		// Cycling the starting gear three steps and saving it, buying the full game and starting a
		// tough camping trip together make the fishing rod, fish trap and bow craftable.
		Engine.Press("primaryGear", "NextStartingGear");
		Engine.Press("primaryGear", "NextStartingGear");
		Engine.Press("primaryGear", "NextStartingGear");
		Engine.Press("primaryGear", "SaveStartingGearToPlayerPrefs");
		// the full game bought, as only a test's own call to the billing stand-in can make it go through
		Store.MarkPaid("com.thesurvivegame.iap.fullgamewolfedition");
		Engine.Press("storeScreen", "SetActive", "true");
		Engine.Step();
		Engine.Press("storeView", "BuyFullGameWolfEdition");
		Engine.Step();
		Engine.Press("newGame", "SelectDifficultyTough");
		Engine.Press("newGame", "HitMainMenuButtonNewGameCampingTrip");
		Engine.Press("play", "NewGameGoToSurvivalScene");
		Engine.RunSeconds(1f);
		Assert.True(Craftable("recipeFishingRod"));
		Assert.True(Craftable("recipeFishTrap"));
		Assert.True(Craftable("recipeBow"));
	}
}
