using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConditionOverTimeTests : GameTest
{
	GameTimeTicks clock;

	MultipleRemaining Stat(string name, int count, int max = 1000, int low = 0, int high = 1000)
	{
		MultipleRemaining stat = Make<MultipleRemaining>(name);
		stat.remainingMax = max;
		stat.remainingCount = count;
		stat.lowValue = low;
		stat.highValue = high;
		return stat;
	}

	void BuildClock(int hour)
	{
		clock = Make<GameTimeTicks>("gametime");
		clock.minuteOfDay = Stat("Minute_Of_Day", hour * 60, GameTimeTicks.MINUTES_PER_DAY - 1);
		clock.daysSurvived = Stat("Days_Survived", 0);
		clock.realSecondsPerGameMinute = 1000f;
	}

	[Fact]
	public void MinutesPassingDrainEnergyAndWhatABleedingWoundOrASnakeBiteWatches()
	{
		MultipleRemaining energy = null, hydration = null, wound = null, condition = null, snakebite = null;
		Engine.Build(() =>
		{
			BuildClock(12);
			energy = Stat("Energy", 500);
			energy.gameObject.AddComponent<EnergyModifier>();
			wound = Stat("Open_Wound", 0);
			hydration = Stat("Hydration", 500);
			hydration.gameObject.AddComponent<ReduceOnBleedingWound>().bleedingwound = wound;
			condition = Stat("Condition", 500);
			snakebite = Stat("Snake_Bite", 0);
			ConditionModifier modifier = Make<ConditionModifier>("condition modifier");
			modifier.survivorCondition = condition;
			modifier.snakebite = snakebite;
			modifier.energy = energy;
		});
		Engine.Step();

		clock.increaseMinutes(30);
		Assert.Equal(470, energy.GetRemainingCount());
		Assert.Equal(500, hydration.GetRemainingCount());
		Assert.Equal(500, condition.GetRemainingCount());

		wound.SetRemainingCountTo(1);
		snakebite.SetRemainingCountTo(1);
		clock.increaseMinutes(30);
		Assert.Equal(440, energy.GetRemainingCount());
		Assert.Equal(470, hydration.GetRemainingCount());
		Assert.Equal(470, condition.GetRemainingCount());
	}

	[Fact]
	public void DawnAndDuskChangeTheDailyCounts()
	{
		MultipleRemaining calories = null, daysWithoutFood = null, condition = null, energy = null, fishInLake = null;
		Engine.Build(() =>
		{
			BuildClock(17);
			calories = Stat("Calories", 0, 3000, 200, 2000);
			daysWithoutFood = Stat("Days_Without_Food", 0);
			DaysWithoutFoodHandler hunger = Make<DaysWithoutFoodHandler>("hunger");
			hunger.calories = calories;
			hunger.daysWithoutFood = daysWithoutFood;
			energy = Stat("Energy", 10, 1000, 100);
			condition = Stat("Condition", 50);
			ConditionModifier modifier = Make<ConditionModifier>("condition modifier");
			modifier.survivorCondition = condition;
			modifier.snakebite = Stat("Snake_Bite", 0);
			modifier.energy = energy;
			fishInLake = Stat("Fish_In_Lake", 0);
			fishInLake.gameObject.AddComponent<IncreaseOnNewDay>().increaseBy = 2;
		});
		Engine.Step();

		clock.increaseMinutes(60);
		Assert.Equal(1, daysWithoutFood.GetRemainingCount());

		clock.increaseMinutes(12 * 60);
		Assert.Equal(2, fishInLake.GetRemainingCount());
		Assert.Equal(48, condition.GetRemainingCount());
		Assert.Equal(1, clock.daysSurvived.GetRemainingCount());

		calories.SetRemainingCountTo(2500);
		clock.increaseMinutes(12 * 60);
		Assert.Equal(0, daysWithoutFood.GetRemainingCount());
	}

	[Fact]
	public void HoursPassingSpoilFoodAndTireTheSurvivor()
	{
		MultipleRemaining fish = null, rottenFish = null, stamina = null;
		Engine.Build(() =>
		{
			BuildClock(8);
			rottenFish = Stat("Rotten_Fish", 0);
			fish = Stat("Fish", 2);
			TimeDestroys rots = fish.gameObject.AddComponent<TimeDestroys>();
			rots.initialHoursBeforeDestroyed = 3;
			rots.producesPrefab = rottenFish;
			stamina = Stat("Stamina", 10, 15);
			ModifyStamina tiring = stamina.gameObject.AddComponent<ModifyStamina>();
			tiring.calories = Stat("Calories", 0);
			tiring.ignoreHoursPassedTimes = 1;
		});
		Engine.Step();

		clock.increaseMinutes(3 * 60);

		Assert.Equal(1, fish.GetRemainingCount());
		Assert.Equal(1, rottenFish.GetRemainingCount());
		Assert.Equal(10 - 2 * 2, stamina.GetRemainingCount());
	}

	[Fact]
	public void TheHudShowsTheConditionAndTheDials()
	{
		ConditionHandler handler = null;
		UpdateDial dial = null;
		MultipleRemaining energy = null, legInjury = null, rain = null;
		Engine.Build(() =>
		{
			energy = Stat("Energy", 125, 1000, 200);
			legInjury = Stat("Leg_Injury", 0);
			rain = Stat("Rain", 0);
			KnifeHandler knives = Make<KnifeHandler>("knives");
			knives.cuttingTools = new[] { Stat("Outdoor_Knife", 1) };
			ShelterHandler shelters = Make<ShelterHandler>("shelters");
			shelters.sheltersBuilt = new GameObject("built shelters").transform;
			handler = Make<ConditionHandler>("condition");
			handler.energy = energy;
			handler.bodyheat = Stat("Body_Heat", 500);
			handler.legInjury = legInjury;
			handler.ribcageInjury = Stat("Rib_Cage_Injury", 0);
			handler.openWound = Stat("Open_Wound", 0);
			handler.armInjury = Stat("Arm_Injury", 0);
			handler.snakeBite = Stat("Snake_Bite", 0);
			handler.rain = rain;
			handler.knifehandler = knives;
			handler.shelterHandler = shelters;
			handler.condition = Label("condition text");
			dial = Make<UpdateDial>("energy dial");
			dial.remaining = energy;
			dial.dial = Make<Image>("dial");
			dial.value = Label("energy value");
			dial.lowValueColor = new Color(1f, 0f, 0f);
		});
		Engine.Step();
		Assert.Equal(string.Empty, handler.condition.text);
		Assert.Equal("13", dial.value.text);
		Assert.Equal(1f, dial.value.color.r);

		legInjury.SetRemainingCountTo(1);
		rain.SetRemainingCountTo(60);
		energy.SetRemainingCountTo(750);
		Engine.Step();
		Assert.Equal("RAIN, NO SHELTER, LEG INJURY", handler.condition.text);
		Assert.Equal("75", dial.value.text);
		Assert.Equal(0.75f, dial.dial.fillAmount);
	}

	[Fact]
	public void RainComesAroundNoonOrMidnightFillsTheRainCatcherAndIsHeardAndSeen()
	{
		MultipleRemaining rain = null, clearDays = null, rainCatcher = null;
		Engine.Build(() =>
		{
			BuildClock(11);
			rain = Stat("Rain", 0, 720);
			clearDays = Stat("Clear_Days", 1, 3);
			rain.gameObject.AddComponent<RainModifier>().clearDaysRemaining = clearDays;
			rain.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
			rain.gameObject.AddComponent<ParticleSystem>();
			rain.gameObject.AddComponent<RainAudioPlayer>();
			ShowRainParticles particles = rain.gameObject.AddComponent<ShowRainParticles>();
			particles.rainParticles = rain.gameObject;
			rainCatcher = Stat("Rain_Catcher_Water", 0, 100, 50);
			rainCatcher.gameObject.AddComponent<IncreaseOnRain>().rain = rain;
		});
		Engine.Step();

		clock.increaseMinutes(60);
		Assert.Equal(0, rain.GetRemainingCount());
		for (int day = 0; day < 20 && rain.HasNothingRemaining(); day++)
		{
			clearDays.SetRemainingCountTo(0);
			clock.increaseMinutes(12 * 60);
		}
		Assert.InRange(rain.GetRemainingCount(), 30, 630);
		Assert.InRange(clearDays.GetRemainingCount(), 0, 2);

		clock.increaseMinutes(10);
		Engine.Step();
		Assert.Equal(20, rainCatcher.GetRemainingCount());
		Assert.True(rain.GetComponent<AudioSource>().isPlaying);
		Assert.True(rain.GetComponent<ParticleSystem>().isPlaying);

		rain.ReduceRemainingCountToZero();
		Engine.RunSeconds(1f);
		Assert.False(rain.GetComponent<AudioSource>().isPlaying);
		Assert.True(rain.GetComponent<ParticleSystem>().isStopped);
	}

	[Fact]
	public void ColdBleedingAndWindShowOnTheSurvivorsStats()
	{
		MultipleRemaining bodyheat = null, maxBodyheat = null, energy = null, wound = null, condition = null, shelter = null, shelterQuality = null, injuries = null;
		BlinkBodyHeatTitleText blink = null;
		GameObject windWarning = null;
		FillWounds fill = null;
		Engine.Build(() =>
		{
			BuildClock(12);
			bodyheat = Stat("Body_Heat", 0, 1000, 100);
			maxBodyheat = Stat("Max_Body_Heat", 1000, 1000);
			ReduceWhenBodyHeatIsZero cold = Make<ReduceWhenBodyHeatIsZero>("cold");
			cold.currentBodyHeat = bodyheat;
			cold.maxBodyHeat = maxBodyheat;
			cold.gametime = clock;
			blink = Make<BlinkBodyHeatTitleText>("body heat title");
			blink.remaining = bodyheat;
			blink.title = Label("body heat");
			blink.warningColor = new Color(1f, 0f, 0f);
			energy = Stat("Energy", 0);
			wound = Stat("Open_Wound", 1);
			condition = Stat("Condition", 100);
			ReduceOnBleedingWoundIfEnergyZero bleeding = condition.gameObject.AddComponent<ReduceOnBleedingWoundIfEnergyZero>();
			bleeding.energy = energy;
			bleeding.bleedingwound = wound;
			shelterQuality = Stat("Shelter_Quality", 0, 100);
			shelter = Stat("Lean_To", 0);
			SuperiorShelter superior = shelter.gameObject.AddComponent<SuperiorShelter>();
			superior.bodyheat = bodyheat;
			superior.shelterQuality = shelterQuality;
			superior.shelterQualityValue = 60;
			Make<CampfireShowStrongWindImpact>("campfire").showGo = windWarning = new GameObject("wind blows the fire");
			windWarning.SetActive(false);
			injuries = Stat("Injuries", 25, 100);
			fill = Make<FillWounds>("injuries hud");
			fill.survivorInjuries = injuries;
			fill.injuriesFill = Make<Image>("injuries fill");
		});
		Engine.RunSeconds(1f);
		Assert.Equal(1000 - 10, maxBodyheat.GetRemainingCount());
		Assert.Equal(1f, blink.title.color.r);
		Assert.Equal(100 - 1, condition.GetRemainingCount());
		Assert.Equal(0.25f, fill.injuriesFill.fillAmount);

		clock.increaseMinutes(30);
		Assert.Equal(100 - 1 - 30, condition.GetRemainingCount());
		clock.PauseGame();
		Engine.RunSeconds(1f);
		Assert.Equal(1000 - 10, maxBodyheat.GetRemainingCount());

		shelter.SetRemainingCountTo(1);
		Engine.RunSeconds(1f);
		Assert.Equal(10, bodyheat.GetRemainingCount());
		Assert.Equal(60, shelterQuality.GetRemainingCount());

		Messenger.Broadcast("StrongWindBegun");
		Assert.True(windWarning.activeSelf);
		Messenger.Broadcast("StrongWindEnded");
		Assert.False(windWarning.activeSelf);
	}

	[Fact]
	public void PlayTimeCountsWhileTheGameIsNotPausedAndThePauseScreenTellsTheGame()
	{
		StartNewGame();
		MultipleRemaining playTime = Engine.Find("Play_Time_Seconds").GetComponent<MultipleRemaining>();
		GameTimeTicks gametime = Engine.Find("gametime").GetComponent<GameTimeTicks>();
		int before = playTime.GetRemainingCount();
		Engine.RunSeconds(3.05f);
		Assert.Equal(before + 3, playTime.GetRemainingCount());

		gametime.PauseGame();
		Engine.RunSeconds(3f);
		Assert.Equal(before + 3, playTime.GetRemainingCount());
		Assert.Equal("Playing scenario PIKE LAKE CABIN on CAMPER difficulty. Surviving as SURVIVOR", TextOf("extraInfoText"));
	}

	[Fact]
	public void MoreFishAppearAtDawnWhereTheCurrentLocationSaysSo()
	{
		StartNewGame();
		MoveToLocationHandler travel = Engine.Find("travel").GetComponent<MoveToLocationHandler>();
		GameTimeTicks gametime = Engine.Find("gametime").GetComponent<GameTimeTicks>();
		MultipleRemaining fish = Stat("Fish_In_Lake", 0, 100);
		MoreFishAppears moreFish = Make<MoreFishAppears>("more fish");
		moreFish.locationHandler = travel;
		moreFish.remaining = fish;

		gametime.increaseMinutes(24 * 60);
		Assert.Equal(0, fish.GetRemainingCount());

		travel.GetCurrentLocation().moreFishAppearsOnMorning = true;
		for (int day = 0; day < 20 && fish.HasNothingRemaining(); day++) gametime.increaseMinutes(24 * 60);
		Assert.InRange(fish.GetRemainingCount(), 1, 2 * 20);

		travel.scenarioHandler.GetCurrentScenario().currentLocation = null;
		Assert.Throws<UnityException>(() => gametime.increaseMinutes(24 * 60));
	}
}
