// The survival scene's condition of the survivor: the stats that change over time, the weather, the shelter
// that keeps the survivor warm, and the HUD's dials and bars that show them.
using StandIn;
using SurviveGame;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Needs "survivorGear", "Raw Fish" and "inventoryButton" to exist already. It creates objects
	/// that later scene code looks up by name: "Body_Heat", "Days_Without_Food",
	/// "Rain_Catcher_Water", "Lean_To", "Flashlight" and "lightsources".
	/// </summary>
	static void Condition(GameTimeTicks gametime, SmallNotificationHandler notifications, ScenarioHandler scenarios, MultipleRemaining energy, MultipleRemaining openWound, MultipleRemaining condition, MultipleRemaining hydration, MultipleRemaining calories, MultipleRemaining legInjury, MultipleRemaining rain)
	{
		Color red = new Color(1f, 0.25f, 0.25f), white = new Color(1f, 1f, 1f);
		// Low and high thresholds drive warnings and colors: calories 200 and 2000, condition 30
		// and 80, and energy only a high mark of 1200.
		calories.lowValue = 200;
		calories.highValue = 2000;
		condition.lowValue = 30;
		condition.highValue = 80;
		energy.highValue = 1200;
		// Body heat starts at 800 of 1000 and warns below 150. Max body heat is its own stat at
		// 1000.
		MultipleRemaining bodyheat = Stat("Body_Heat", 800, 1000, " BODY HEAT");
		bodyheat.lowValue = 150;
		MultipleRemaining maxBodyheat = Stat("Max_Body_Heat", 1000, 1000, " MAX BODY HEAT");
		MultipleRemaining snakebite = Stat("Snakebite", 0, 3, " SNAKE BITE");
		MultipleRemaining armInjury = Stat("Arm_Injury", 0, 1);
		MultipleRemaining ribcageInjury = Stat("Rib_Cage_Injury", 0, 1);
		MultipleRemaining daysWithoutFood = Stat("Days_Without_Food", 0, 99, " DAYS WITHOUT FOOD");
		MultipleRemaining clearDays = Stat("Clear_Days", 0, 3, " CLEAR DAYS");
		// The clear-day count is randomized on a new game with a max of 2, and its daily step is
		// -1.
		clearDays.gameObject.AddComponent<RandomizeRemainingOnNewGame>().max = 2;
		clearDays.gameObject.AddComponent<IncreaseOnNewDay>().increaseBy = -1;
		// Stamina, 15 of 15, is modified from the calories counter.
		MultipleRemaining stamina = Stat("Stamina", 15, 15, " STAMINA");
		stamina.gameObject.AddComponent<ModifyStamina>().calories = calories;
		Stat("Wild_Berries", 0, 20, " WILD BERRIES NEARBY").gameObject.AddComponent<IncreaseOnNewDay>();
		condition.gameObject.AddComponent<ReduceOnBleedingWoundIfEnergyZero>().energy = energy;
		// GetComponent returns the first ReduceOnBleedingWoundIfEnergyZero on the condition
		// object. That is the one added above, so energy and the bleeding wound land on one
		// instance.
		condition.GetComponent<ReduceOnBleedingWoundIfEnergyZero>().bleedingwound = openWound;

		// The condition modifier reads the snakebite and energy counters created or passed in here
		// and reports through the shared notification handler.
		ConditionModifier modifier = Add<ConditionModifier>("conditionModifier");
		modifier.survivorCondition = condition;
		modifier.notificationHandler = notifications;
		modifier.snakebite = snakebite;
		modifier.energy = energy;
		DaysWithoutFoodHandler hunger = Add<DaysWithoutFoodHandler>("hunger");
		hunger.calories = calories;
		hunger.daysWithoutFood = daysWithoutFood;
		ReduceWhenBodyHeatIsZero cold = Add<ReduceWhenBodyHeatIsZero>("cold");
		cold.currentBodyHeat = bodyheat;
		cold.maxBodyHeat = maxBodyheat;
		cold.gametime = gametime;
		Transform gear = Engine.Find("survivorGear").transform;
		// Raw fish gains a TimeDestroys whose product is a new Rotten Fish item, placed in the
		// survivor's gear starting at 0 with a maximum of 1.
		Engine.Find("Raw Fish").AddComponent<TimeDestroys>().producesPrefab = Item("Rotten Fish", 0, 1, gear, "It smells bad.");

		// the weather: rain falls around noon and midnight after the clear days, and its minutes run out as they pass
		rain.gameObject.AddComponent<RainModifier>().clearDaysRemaining = clearDays;
		rain.gameObject.AddComponent<ReduceOnBleedingWound>().bleedingwound = rain;
		rain.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		rain.gameObject.AddComponent<RainAudioPlayer>();
		rain.gameObject.AddComponent<ParticleSystem>();
		rain.gameObject.AddComponent<ShowRainParticles>().rainParticles = rain.gameObject;
		MultipleRemaining rainCatcher = Stat("Rain_Catcher_Water", 0, 100, " RAIN WATER CAUGHT");
		rainCatcher.lowValue = 100;
		// Caught rain water runs from 0 to 100 and increases from the rain counter. Its low value
		// of 100 equals its maximum.
		rainCatcher.gameObject.AddComponent<IncreaseOnRain>().rain = rain;
		GameObject campfire = Screen("campfire", true);
		campfire.AddComponent<CampfireShowStrongWindImpact>().showGo = Button("strongWind", "STRONG WIND BLOWS THE FIRE", campfire.transform);
		// The strong-wind button is created and then hidden, so it starts inactive until the wind
		// component shows it.
		campfire.GetComponent<CampfireShowStrongWindImpact>().showGo.SetActive(false);

		// the shelter: a built one moves under the built shelters and warms the survivor
		ShelterHandler shelters = Add<ShelterHandler>("shelters");
		// Built shelters have their own screen container. The lean-to's targets after an increase
		// and after its last use are the built shelters and the blueprints.
		shelters.sheltersBuilt = Screen("builtShelters", true).transform;
		Transform notBuilt = Container("shelterBlueprints");
		MultipleRemaining shelterQuality = Stat("Shelter_Quality", 0, 100, " SHELTER QUALITY");
		MultipleRemaining leanTo = Add<MultipleRemaining>("Lean_To", notBuilt);
		leanTo.remainingMax = 1;
		leanTo.parentAfterIncrease = shelters.sheltersBuilt;
		leanTo.parentAfterLastRemainingUsed = notBuilt;
		// A built lean-to is a superior shelter. It works on body heat and sets shelter quality to
		// 60 on a 0 to 100 stat.
		SuperiorShelter superior = leanTo.gameObject.AddComponent<SuperiorShelter>();
		superior.bodyheat = bodyheat;
		superior.shelterQuality = shelterQuality;
		superior.shelterQualityValue = 60;
		// The night warning reads game time and the built-shelters container, so it can tell
		// whether any shelter stands when night falls.
		ShowIfNight noShelter = Add<ShowIfNight>("noShelterAtNight");
		noShelter.gametime = gametime;
		noShelter.showGO = Button("noShelterWarning", "NIGHT WITHOUT SHELTER", null);
		noShelter.builtSheltersTransform = shelters.sheltersBuilt;
		KnifeHandler knives = Add<KnifeHandler>("knives");
		knives.outdoorKnife = Counted("Outdoor Knife");
		// The outdoor knife is both the knife and the only cutting tool.
		knives.cuttingTools = new[] { knives.outdoorKnife };
		Add<LightsourceHandler>("lightsources").lightsources = new[] { Counted("Flashlight") };

		// the HUD
		ConditionHandler conditionText = Add<ConditionHandler>("conditionHandler");
		// The condition text combines every injury, wound, snakebite, rain, knife and shelter
		// state into one Text.
		conditionText.energy = energy;
		conditionText.bodyheat = bodyheat;
		conditionText.legInjury = legInjury;
		conditionText.ribcageInjury = ribcageInjury;
		conditionText.openWound = openWound;
		conditionText.armInjury = armInjury;
		conditionText.snakeBite = snakebite;
		conditionText.rain = rain;
		conditionText.knifehandler = knives;
		conditionText.shelterHandler = shelters;
		conditionText.condition = Add<Text>("conditionText");
		foreach (MultipleRemaining stat in new[] { energy, hydration, condition })
		{
			// Example: a stat named "Energy" gives an "EnergyDial" object with an Image and a
			// child Text "EnergyDialValue". The dial turns red at the stat's low value.
			UpdateDial dial = Add<UpdateDial>(stat.name + "Dial");
			dial.remaining = stat;
			dial.dial = dial.gameObject.AddComponent<Image>();
			dial.value = Add<Text>(stat.name + "DialValue", dial.transform);
			dial.defaultColor = white;
			dial.lowValueColor = red;
		}
		DisplayMultipleRemaining heatBar = bodyheat.gameObject.AddComponent<DisplayMultipleRemaining>();
		heatBar.statBarImage = Add<Image>("bodyHeatBar", bodyheat.transform);
		heatBar.statBarBackgroundImage = Add<Image>("bodyHeatBarBackground", bodyheat.transform);
		// Reuses the display Text from a DisplayMultipleRemainingPercentage that must already be
		// on the body heat object. GetComponent returns null otherwise, and reading display would
		// throw.
		heatBar.statValueText = bodyheat.GetComponent<DisplayMultipleRemainingPercentage>().display;
		heatBar.lowValueColor = heatBar.lowValueColorText = red;
		heatBar.defaultBackgroundBarImageColor = heatBar.defaultColorText = white;
		DisplayRemainingMax maxBar = maxBodyheat.gameObject.AddComponent<DisplayRemainingMax>();
		maxBar.statBarImage = Add<Image>("maxBodyHeatBar", maxBodyheat.transform);
		maxBar.statBarBackgroundImage = Add<Image>("maxBodyHeatBarBackground", maxBodyheat.transform);
		maxBar.statValueText = maxBodyheat.GetComponent<DisplayMultipleRemainingPercentage>().display;
		maxBar.lowValueColor = maxBar.lowValueColorText = red;
		maxBar.defaultBackgroundBarImageColor = maxBar.defaultColorText = white;
		BlinkBodyHeatTitleText blink = Add<BlinkBodyHeatTitleText>("bodyHeatTitle");
		blink.remaining = bodyheat;
		// The title text is the Text on the object that Button returns.
		blink.title = Button("bodyHeatTitleText", "BODY HEAT", blink.transform).GetComponent<Text>();
		blink.defaultColor = white;
		blink.warningColor = red;
		FillWounds wounds = Add<FillWounds>("injuriesHud");
		wounds.survivorInjuries = condition;
		wounds.injuriesFill = Add<Image>("injuriesFill", wounds.transform);
		ShowOnDayTwo firstDay = Add<ShowOnDayTwo>("firstDayHint");
		firstDay.go = Button("firstDayHintText", "FIND WATER, FOOD AND SHELTER BEFORE NIGHT FALLS", null);
		// Set to show before day two, so the hint is meant for the first day only.
		firstDay.showBeforeDayTwo = true;
		Add<Text>("scenarioTitle").gameObject.AddComponent<ShowScenarioTitle>().scenarioHandler = scenarios;
		Add<UniqueIdChecker>("uniqueIdChecker");
		Add<InventoryButtonShowHandler>("inventoryButtonShow").inventoryButtonGO = Engine.Find("inventoryButton");
	}
}
