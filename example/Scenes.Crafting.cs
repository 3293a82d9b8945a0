// The survival scene's crafting and fire making: the recipes (with those that need starting gear, the
// survivor difficulty or the full game), the selected recipe's screen, shaving wood and starting a fire.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Wires crafting and fire making into the survival scene. The caller's knife handler,
	/// difficulty and energy go to several handlers, and so do the wood, tinder and arm-injury
	/// objects made here. Every handler therefore reads and changes one shared object rather than
	/// its own copy.
	/// </summary>
	static void Crafting(SceneFsm fsm, GenericActionHandler actions, KnifeHandler knives, GameDifficulty difficulty, MultipleRemaining energy)
	{
		// The object named survivorGear has to exist already; it is passed to every Item call in
		// this method.
		Transform gear = Engine.Find("survivorGear").transform;
		MultipleRemaining rope = Counted("Rope");
		MultipleRemaining armInjury = Counted("Arm_Injury");
		// This one wood object is consumed by every recipe below, both fire recipes included, and
		// is also given to the shave handler, so its settings apply to all of them.
		MultipleRemaining wood = Item("Wood", 3, 0, gear, "Dry branches.");
		wood.woodTab = true;
		MultipleRemaining tinder = Item("Tinder", 0, 0, gear, "Wood shavings that catch fire.");
		// The axe is stored on the shared knife handler, so crafting, shaving and fire starting
		// all reach it through that one object.
		knives.axe = Item("Axe", 0, 2, gear, "Cuts wood fast.");

		CraftingRecipeHandler crafting = Add<CraftingRecipeHandler>("crafting");
		crafting.energy = energy;
		crafting.knifeHandler = knives;
		crafting.difficulty = difficulty;
		crafting.armInjury = armInjury;
		// The fire starter reuses this same clip further down, so both handlers hold one clip.
		crafting.breakRequiredGearAudio = new AudioClip();
		crafting.recipeTitle = Add<Text>("craftingTitle", crafting.transform);

		// the recipes: those that can be crafted, and those that wait for the survivor difficulty, the
		// starting gear they need, or the full game
		GameObject craftingScreen = Screen("craftingScreen");
		// Recipes that can be crafted sit under this container; the selection below takes its
		// first child as the recipe shown at the start.
		RectTransform craftable = Add<RectTransform>("craftableRecipes", craftingScreen.transform);
		Transform notAvailable = Container("recipesNotAvailable");
		Transform survivorOnly = Container("survivorRecipes");
		Transform fullGame = Container("fullGameRecipes");
		// Consumes and amounts pair by index: here 2 wood and 1 rope over 60 minutes make one
		// spear. Both arrays must be the same length, since Recipe indexes amounts by each
		// consumed item.
		Recipe("Spear", craftable, Item("Spear", 0, 1, gear, "A sharpened stick for hunting and fishing."), 60, new[] { wood, rope }, new[] { 2, 1 });
		// shaving needs a knife or an axe, which ShaveWood checks
		Recipe("Tinder", craftable, tinder, 15, new[] { wood }, new[] { 1 }).noKnifePreventsCrafting = false;
		// The snare takes two wood and no rope, 30 minutes, at the default odds of 100.
		Recipe("Snare", craftable, Item("Snare", 0, 1, gear, "A spring snare of bent branches: set, it catches small game."), 30, new[] { wood }, new[] { 2 });
		// Placed under the survivor-only container instead of craftable, so it is one of the
		// groups the special recipes handler is given.
		Recipe("Fish Trap", survivorOnly, Item("Fish Trap", 0, 2, gear, "A basket of sticks and rope that fish swim into."), 60, new[] { wood, rope }, new[] { 2, 1 });
		Recipe("Bow", fullGame, Item("Bow", 0, 2, gear, "Hunts from a distance."), 120, new[] { wood, rope }, new[] { 2, 1 });
		MultipleRemaining fishingLine = Counted("Fishing Line");
		// The fishing rod recipe starts among the not-available recipes. It is the single entry
		// given to the special recipes handler below, tied to the fishing line as its required
		// starting gear.
		CraftingRecipe rod = Recipe("Fishing Rod", notAvailable, Item("Fishing Rod", 0, 0, gear, "Line, hook and a stick."), 30, new[] { wood, fishingLine }, new[] { 1, 1 });
		SpecialCraftingRecipes special = Add<SpecialCraftingRecipes>("specialRecipes");
		special.gamedifficulty = difficulty;
		// The special recipes handler gets all four recipe containers, the craftable one included,
		// so it sees every group.
		special.canBeCraftedParentTransform = craftable;
		special.notAvailableForCraftingTransform = notAvailable;
		special.survivorOrExtremeCraftingRecipesTransform = survivorOnly;
		special.fullgameCraftingRecipesTransform = fullGame;
		special.specialCraftingRecipes = new[] { new ShowSpecialCraftingRecipe { requiredStartingGear = fishingLine, craftingRecipeUItransform = rod.transform } };

		CurrentlySelectedCraftingRecipe selected = Add<CurrentlySelectedCraftingRecipe>("selectedRecipe");
		selected.craftableContentTransform = craftable;
		// The starting selection is whatever recipe UI sits first under craftable, so the order in
		// which recipes are placed there matters.
		selected.currentlySelectedRecipeUI = craftable.GetChild(0).GetComponent<PopulateCraftingRecipeUI>();
		selected.craftingRecipeHandler = crafting;
		selected.craftingContentScroller = Add<CraftingContentScroller>("recipeScroller", craftingScreen.transform);
		selected.craftingContentScroller.contentToScroll = craftable;
		// The content width is six scroll steps; scrollAmount is read after the scroller exists,
		// so the value the component itself holds is the one used.
		craftable.sizeDelta = new Vector2(6 * selected.craftingContentScroller.scrollAmount, 0);
		selected.buttonScrollLeft = Button("previousRecipe", "<", craftingScreen.transform);
		selected.buttonScrollRight = Button("nextRecipe", ">", craftingScreen.transform);
		selected.craftingDisabled = Button("cannotCraft", "MISSING MATERIALS", craftingScreen.transform);
		// the scene's state machine sorted the special recipes before the selection counted them
		fsm.On("CompletedScenarioSetup", special.Populate);

		// fire: shaving wood into tinder, and starting a fire with a tool, tinder and wood
		ShaveWoodHandler shave = Add<ShaveWoodHandler>("shaveWood");
		// Shaving gets the same knife handler, wood and tinder as the recipes, so the tinder it
		// makes is the tinder that the Tinder recipe and both fire recipes count.
		shave.knifeHandler = knives;
		shave.actionHandler = actions;
		shave.wood = wood;
		shave.tinder = tinder;
		CampfireStarterHandler fire = Add<CampfireStarterHandler>("fireStarter");
		// The fire starter gets the same energy, knife handler, difficulty and arm injury as the
		// crafting handler.
		fire.energy = energy;
		fire.knifeHandler = knives;
		fire.difficulty = difficulty;
		fire.armInjury = armInjury;
		fire.breakRequiredGearAudio = crafting.breakRequiredGearAudio;
		// The campfire stat is what both fire recipes produce.
		fire.campfire = Stat("Campfire", 0, 100, " CAMPFIRE");
		GameObject fireScreen = Screen("fireScreen");
		// The fire recipes get their own container, moved under the fire screen so that
		// deactivating the screen also hides them.
		Transform fireRecipes = Screen("fireRecipes", true).transform;
		fireRecipes.SetParent(fireScreen.transform);
		Add<Debugger>("fireToolsCheck");
		// FireTool takes count, odds and minutes in that order: one lighter at 60 odds and 15
		// minutes, and no hand drill, at 20 odds and 60 minutes.
		MultipleRemaining lighter = FireTool("Lighter", 1, 60, 15, gear);
		MultipleRemaining handDrill = FireTool("Hand Drill", 0, 20, 60, gear);
		// Each fire recipe repeats its tool's minutes and odds (15 and 60 here, 60 and 20 for the
		// drill), so a change to one has to be made in both places.
		Recipe("Start Fire With Lighter", fireRecipes, fire.campfire, 15, new[] { tinder, wood }, new[] { 1, 1 }, 60).RequiresGear = new[] { new RequiredGear { gear = lighter } };
		CraftingRecipe drill = Recipe("Start Fire With Hand Drill", fireRecipes, fire.campfire, 60, new[] { tinder, wood }, new[] { 1, 1 }, 20);
		drill.RequiresGear = new[] { new RequiredGear { gear = handDrill } };
		// Only the hand drill may break: a failed attempt has 30 odds of breaking it, and the
		// lighter has no such setting.
		drill.requiredGearThatMightBreak = handDrill;
		drill.oddsOfBreakingRequiredGearOnFailure = 30;
		MultipleRemaining dryMoss = Counted("Dry Moss");
		// The handler is given tinder and dry moss, and it switches between the fire recipes
		// container and the need-tinder button.
		ShowContainerDependingOnTinderMaterials needTinder = fireScreen.AddComponent<ShowContainerDependingOnTinderMaterials>();
		needTinder.tinder = tinder;
		needTinder.tinderBall = dryMoss;
		needTinder.showContainerWhenSomethingRemaining = fireRecipes.gameObject;
		needTinder.showContainerWhenNothingRemaining = Button("needTinder", "I NEED TINDER TO START A FIRE", fireScreen.transform);
		NeedToolsToBuildFire tools = fireScreen.AddComponent<NeedToolsToBuildFire>();
		// Both fire tools are listed together with the no-tools button.
		tools.firecraftingtools = new[] { lighter, handDrill };
		tools.notoolsGO = Button("noFireTools", "I HAVE NOTHING TO START A FIRE WITH", fireScreen.transform);
		MultipleRemaining hotCoals = Item("Hot Coals", 0, 0, gear, "Embers from the campfire.");
		// The hot-coals item uses the gear object both as its object pool and as its fire-craft
		// parent.
		DestroyWhenCampfireStopsBurning coals = hotCoals.gameObject.AddComponent<DestroyWhenCampfireStopsBurning>();
		coals.firecraftParent = gear;
		coals.objectPool = gear;
		// Each way of starting a fire pairs a count with a button: the hand drill, the outdoor
		// knife the knife handler holds at this point, and hot coals.
		ShowHanddrillHotCoalsOrKnife way = fireScreen.AddComponent<ShowHanddrillHotCoalsOrKnife>();
		way.handdrillRemaining = handDrill;
		way.handdrillGo = Button("withHandDrill", "[HAND DRILL]", fireScreen.transform);
		way.outdoorknifeRemaining = knives.outdoorKnife;
		way.outdoorknifeGo = Button("withKnife", "[OUTDOOR KNIFE]", fireScreen.transform);
		way.hotcoalsRemaining = hotCoals;
		way.hotcoalsGo = Button("withHotCoals", "[HOT COALS]", fireScreen.transform);
		// An object named Raw Fish must exist; cooking it produces the Cooked Fish item made here.
		CanBeCooked cooked = Engine.Find("Raw Fish").AddComponent<CanBeCooked>();
		cooked.cookingClip = new AudioClip();
		cooked.producesPrefab = new[] { Item("Cooked Fish", 0, 1, gear, "Smells great.").gameObject };
	}

	// a recipe with its screen, as PopulateCraftingRecipeUI fills it
	static CraftingRecipe Recipe(string title, Transform parent, MultipleRemaining produces, int minutes, MultipleRemaining[] consumes, int[] amounts, int odds = 100)
	{
		// The object name drops spaces from the title, so "Start Fire With Lighter" becomes
		// recipeStartFireWithLighter. Each text below is named from it, such as
		// recipeStartFireWithLighterTitle.
		CraftingRecipe recipe = Add<CraftingRecipe>("recipe" + title.Replace(" ", string.Empty), parent);
		recipe.RecipeTitle = title;
		recipe.craftActionTitle = title.ToUpper();
		// This uses the produced object's name, not the title; for the spear it reads "Done:
		// SPEAR.".
		recipe.craftActionDoneSuccessfullyText = "Done: " + produces.name.ToUpper() + ".";
		recipe.craftActionFailedText = "It didn't work out this time.";
		recipe.craftingAudioClip = new AudioClip();
		recipe.producesGear = produces;
		recipe.CraftingTime = minutes;
		// Odds default to 100; every recipe here uses that default except the two fire recipes.
		recipe.oddsOfSuccess = odds;
		recipe.ConsumesGear = new RequiredGear[consumes.Length];
		// A shorter amounts array throws IndexOutOfRangeException.
		for (int i = 0; i < consumes.Length; i++) recipe.ConsumesGear[i] = new RequiredGear { gear = consumes[i], amount = amounts[i] };
		// The UI component lives on the recipe's own object and points back at it, with seven
		// texts created as children of the recipe.
		PopulateCraftingRecipeUI ui = recipe.gameObject.AddComponent<PopulateCraftingRecipeUI>();
		ui.craftingRecipe = recipe;
		ui.itemTitle = Add<Text>(recipe.name + "Title", recipe.transform);
		ui.itemDescription = Add<Text>(recipe.name + "Description", recipe.transform);
		ui.craftingRequires = Add<Text>(recipe.name + "Requires", recipe.transform);
		ui.craftingTime = Add<Text>(recipe.name + "Time", recipe.transform);
		ui.materialsAvailable = Add<Text>(recipe.name + "Have", recipe.transform);
		ui.weight = Add<Text>(recipe.name + "Space", recipe.transform);
		ui.inInventory = Add<Text>(recipe.name + "InInventory", recipe.transform);
		return recipe;
	}

	// a tool that starts a fire, with its odds and minutes
	static MultipleRemaining FireTool(string name, int count, int odds, int minutes, Transform gear)
	{
		MultipleRemaining tool = Item(name, count, 0, gear, "Starts a fire.");
		tool.gearTab = true;
		// The same odds and minutes go into two components on the tool; they stay in step only
		// because they are set here together.
		CampfireStartFireTool data = tool.gameObject.AddComponent<CampfireStartFireTool>();
		data.firestartingtool = tool;
		data.oddsOfSuccess = odds;
		data.fireStartTakesMinutes = minutes;
		CanBeUsedToStartFire use = tool.gameObject.AddComponent<CanBeUsedToStartFire>();
		use.oddsOfCreatingFire = odds;
		use.minutesToCreateFire = minutes;
		return tool;
	}
}
