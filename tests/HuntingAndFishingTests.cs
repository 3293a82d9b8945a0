/*
 * Checks hunting, tracking, fishing, snares and dangerous animals. StartHunt starts a paused game
 * in which only one animal has tracks, and zeroes the deer's odds so it is a healthy adult.
 * FindTracks retries the track search by day until the tracks screen shows. Tests then press the
 * encounter's steps in order (look for tracks, follow them, get closer, shoot, strike or harvest)
 * and check the counts, texts and screens each step leaves. Odds on animals and handlers are set
 * to 0, to 100 or below zero so that each roll has a certain outcome.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class HuntingAndFishingTests : GameTest
{
	readonly List<string> heard = new List<string>();
	/// <summary>
	/// Kept by StartHunt so that tests can set the deer's odds directly.
	/// </summary>
	HuntAnimal deer;

	// a new game whose only tracks are those of one animal, by default a healthy adult deer
	void StartHunt(string tracked = "Deer")
	{
		StartPausedGame();
		// Each of the five animals gets a count of 1 if it is the tracked one and 0 otherwise.
		foreach (string animal in new[] { "Rabbit", "Deer", "Moose", "Snake", "Bear" }) Stat(animal).SetRemainingCountTo(animal == tracked ? 1 : 0);
		deer = Engine.Find("Deer").GetComponent<HuntAnimal>();
		// Zero odds rule out a baby, wounded, dead or rotten deer.
		deer.oddsOfBeingBaby = deer.oddsOfBeingWounded = deer.oddsOfBeingDead = deer.oddsOfBeingRotten = 0;
	}

	// looks for tracks by day until they are found, as often as the odds take
	void FindTracks()
	{
		for (int i = 0; i < 200 && !Shown("tracksScreen"); i++)
		{
			// Each try resets the time to 10:00 and the attempts to 6, so neither darkness nor
			// spent attempts end the search; if 200 tries find nothing, the assertion fails the
			// test.
			Stat("Minute_Of_Day").SetRemainingCountTo(10 * GameTimeTicks.MINUTES_PER_HOUR);
			Stat("Tracking_Attempts").SetRemainingCountTo(6);
			Engine.Press("animalEncounter", "LookForTracks");
		}
		Assert.True(Shown("tracksScreen"));
	}

	[Fact]
	public void TracksFollowedToAnAnimalThatIsShotGetCloserToAndHarvested()
	{
		StartHunt();
		Stat("Bow").SetRemainingCountTo(1);
		// Odds of 100 make the shot at range certain.
		deer.oddsToHitAtRangedDistance = 100;
		FindTracks();
		Engine.RunSeconds(2.1f);
		Assert.False(Shown("actionScreen"));
		// The weapons read as the strike weapon, then the ranged weapon: no knife, a bow.
		Assert.Equal("武器: NONE / BOW", TextOf("weapons"));
		Assert.Equal("地上有动物足迹。", TextOf("tracksText"));
		Assert.True(Shown("DeerTrackImage"));
		Engine.Press("animalEncounter", "FollowTracks");
		Engine.Step();
		Assert.True(Shown("animalCloseScreen"));
		Assert.StartsWith("有ADULT DEER far away. It looks healthy. ", TextOf("animalText"));
		Assert.EndsWith("I have NONE to strike and BOW to shoot.", TextOf("animalText"));
		Assert.True(Shown("shootButton"));
		// Only the ranged attack is offered, since nothing is on hand to strike with.
		Assert.False(Shown("strikeButton"));

		Engine.Press("animalEncounter", "RangedAttackOnCloseAnimal");
		Assert.EndsWith(" ADULT DEER IS DEAD.", TextOf("notificationText"));
		Assert.False(Shown("huntingScreen"));
		// the encounter is over: its reaction time passes no time
		int minute = Stat("Minute_Of_Day").GetRemainingCount();
		Engine.RunSeconds(8f);
		Assert.Equal(minute, Stat("Minute_Of_Day").GetRemainingCount());
		// the deer lies where it fell: its blood leads the way
		FindTracks();
		// The dead deer keeps its count, so the next tracks it leaves carry blood.
		Assert.Equal("地上有动物足迹。 There's BLOOD on the tracks: the animal is wounded.", TextOf("tracksText"));
		Engine.Press("animalEncounter", "FollowTracks");
		Engine.Press("animalEncounter", "GetCloserToAnimal");
		Engine.Step();
		Assert.True(Shown("harvestButton"));
		Engine.Press("animalEncounter", "Harvest");
		// Harvesting gives 3 raw meat and clears the deer's count.
		Assert.Equal(3, Stat("Raw Meat").GetRemainingCount());
		Assert.Equal(0, Stat("Deer").GetRemainingCount());
		Assert.False(Shown("huntingScreen"));

		// no tracking in the dark: the fail screen says so, and no time passes
		Stat("Deer").SetRemainingCountTo(1);
		clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		minute = Stat("Minute_Of_Day").GetRemainingCount();
		Engine.Press("animalEncounter", "LookForTracks");
		Assert.Equal("无法在完全黑暗中追踪动物。我可以在早上再检查一遍。", TextOf("failText"));
		// The refusal passes no game time.
		Assert.Equal(minute, Stat("Minute_Of_Day").GetRemainingCount());
	}

	[Fact]
	public void AHealthyAnimalEscapesWhenTheReactionTimeRunsOutOrItNoticesTheSurvivor()
	{
		StartHunt();
		FindTracks();
		Engine.Press("animalEncounter", "FollowTracks");
		// Eight seconds without any action let the healthy deer flee.
		Engine.RunSeconds(8f);
		Assert.Equal("The DEER ran off into the woods.", TextOf("actionTitle"));
		Assert.False(Shown("huntingScreen"));

		// only a wounded animal does not notice the survivor coming closer; a knife does not kill a deer
		Stat("Outdoor Knife").SetRemainingCountTo(1);
		// Wounded odds of 100 give bloody tracks and a quiet approach, and close-hit odds of 100
		// make the strike land.
		deer.oddsOfBeingWounded = 100;
		deer.oddsToHitAtCloseDistance = 100;
		FindTracks();
		Assert.Equal("武器: OUTDOOR KNIFE / NONE", TextOf("weapons"));
		Assert.Contains("BLOOD", TextOf("tracksText"));
		Engine.Press("animalEncounter", "FollowTracks");
		Engine.Press("animalEncounter", "GetCloserToAnimal");
		Engine.Step();
		Assert.True(Shown("strikeButton"));
		Engine.Press("animalEncounter", "StrikeCloseAnimal");
		// The hit lands, but the deer flees and its count stays 1.
		Assert.Equal("我想我成功了，但是 ADULT DEER 逃跑了。我不认为我能赶上 OUTDOOR KNIFE", TextOf("actionText"));
		Assert.Equal(1, Stat("Deer").GetRemainingCount());
	}

	[Fact]
	public void LookingForTracksTheOlderWayFindsThemByDayOnTheirOddsUntilTheAttemptsRunOut()
	{
		StartHunt();
		LookForAnimalTracksHandler look = Engine.Find("lookForTracks").GetComponent<LookForAnimalTracksHandler>();
		// Odds of 100 make the older search find tracks.
		look.chancesOfFindingAnimalTrack = 100;
		Engine.Press("lookForTracks", "FindTracks");
		Assert.Equal("There's something on the ground...", TextOf("actionText"));
		Assert.True(Shown("huntingIsOn"));
		// A find raises the rabbit and deer counts together from 1 to 2.
		Assert.Equal(2, Stat("Rabbit").GetRemainingCount() + Stat("Deer").GetRemainingCount());
		Stat("Tracking_Attempts").SetRemainingCountTo(0);
		Engine.Press("lookForTracks", "FindTracks");
		// With no attempts left, the search reports that there are no animals.
		Assert.Equal("FOUND NOTHING. I THINK THERE'S NO ANIMALS TO HUNT IN THIS AREA.", TextOf("notificationText"));
		Stat("Tracking_Attempts").SetRemainingCountTo(1);
		clock.increaseMinutes(12 * GameTimeTicks.MINUTES_PER_HOUR);
		Engine.Press("lookForTracks", "FindTracks");
		// Twelve hours later the darkness refuses the search even with an attempt left.
		Assert.Equal("Too dark to find any tracks", TextOf("actionTitle"));
	}

	[Fact]
	public void HuntingByTheTracksKillsByTheOddsOrTheAnimalWoundsTheSurvivor()
	{
		StartHunt();
		HuntingHandler hunting = Engine.Find("hunting").GetComponent<HuntingHandler>();
		// Odds below zero never lose the track, and odds of 100 make the kill certain.
		deer.oddsOfLosingTrack = -1;
		deer.oddsOfKillingAnimal = 100;
		hunting.HuntAnimal(deer);
		Assert.EndsWith(" I got it! RAW MEAT is in my INVENTORY.", TextOf("actionText"));
		Assert.Equal(3, Stat("Raw Meat").GetRemainingCount());
		Assert.Equal(0, Stat("Deer").GetRemainingCount());

		Stat("Deer").SetRemainingCountTo(1);
		deer.oddsOfKillingAnimal = 0;
		deer.oddsOfWoundingYou = 100;
		hunting.HuntAnimal(deer);
		Assert.Equal("Argh!", TextOf("actionText"));
		// With kill odds at 0 and wounding odds at 100 the hunt turns on the survivor, who takes a
		// deep cut of 6 to 11.
		Assert.InRange(Stat("Deep_Cut").GetRemainingCount(), 6, 11);
	}

	[Fact]
	public void FishingNeedsTheRodAndBaitOrTheSpearAndGoesByTheOddsWhereThereIsWater()
	{
		Messenger.AddListener("CaughtFish", () => heard.Add("CaughtFish"));
		StartHunt();
		Assert.True(Shown("fishButton"));
		HuntingHandler hunting = Engine.Find("hunting").GetComponent<HuntingHandler>();
		HuntAnimal trout = Engine.Find("Trout").GetComponent<HuntAnimal>();
		// a trip to Pike Lake starts with the rod
		Assert.Equal(1, Stat("Fishing Rod").GetRemainingCount());
		Stat("Fishing Rod").SetRemainingCountTo(0);
		// The rod is checked first, then the bait.
		hunting.FishAnimal(trout);
		Assert.Equal("I NEED FISHING ROD TO FISH.", TextOf("notificationText"));
		Stat("Fishing Rod").SetRemainingCountTo(1);
		Stat("Bait").SetRemainingCountTo(0);
		hunting.FishAnimal(trout);
		Assert.Equal("I NEED A BAIT TO FISH.", TextOf("notificationText"));
		Stat("Bait").SetRemainingCountTo(2);
		trout.oddsOfKillingAnimal = 100;
		int fish = Stat("Raw Fish").GetRemainingCount();
		hunting.FishAnimal(trout);
		// The trout catch takes one of the 2 bait and adds one raw fish.
		Assert.EndsWith("! I have 1 BAIT remaining.", TextOf("actionText"));
		Assert.Equal(fish + 1, Stat("Raw Fish").GetRemainingCount());

		HuntAnimal pike = Engine.Find("Pike").GetComponent<HuntAnimal>();
		hunting.SpearFish(pike);
		Assert.Equal("I NEED SPEAR TO SPEARFISH.", TextOf("notificationText"));
		Stat("Spear").SetRemainingCountTo(1);
		pike.oddsOfKillingAnimal = 100;
		hunting.SpearFish(pike);
		Assert.Equal(new[] { "CaughtFish", "CaughtFish" }, heard);
		Assert.Equal(fish + 2, Stat("Raw Fish").GetRemainingCount());

		// the other way to fish: the rod or the spear by their own odds, what is in the water caught first
		SpearFishing spearFishing = Engine.Find("spearFishing").GetComponent<SpearFishing>();
		spearFishing.oddsOfSuccessWithSpearFish = 100;
		Stat("Trout").SetRemainingCountTo(1);
		Stat("Pike").SetRemainingCountTo(1);
		Engine.Press("spearFishing", "SpearFish");
		// SpearFish takes the pike and TryFishingRod takes the trout, adding two more fish: fish +
		// 4.
		Assert.Equal(0, Stat("Pike").GetRemainingCount());
		spearFishing.oddsOfSuccessWithFishingRod = 100;
		Engine.Press("spearFishing", "TryFishingRod");
		Assert.Equal(0, Stat("Trout").GetRemainingCount());
		Assert.Equal(fish + 4, Stat("Raw Fish").GetRemainingCount());
		Engine.Press("spearFishing", "SpearFish");
		// With both fish taken, the spear finds none.
		Assert.Equal("这附近没有鱼。 ", TextOf("notificationText"));
		Engine.Press("fishing", "Fish");
		Assert.Equal("这个测试版没有启用太糟糕的钓鱼功能...我得等下一个...", TextOf("notificationText"));
		// a fish that takes no bait uses none
		Stat("Bait").SetRemainingCountTo(1);
		hunting.FishAnimal(pike);
		Assert.EndsWith("! I have 1 BAIT remaining.", TextOf("actionText"));

		// more fish by the lake at dawn; none to fish away from the water
		for (int day = 0; day < 10 && Stat("Trout").HasNothingRemaining(); day++) clock.increaseMinutes(GameTimeTicks.MINUTES_PER_DAY);
		Assert.True(Stat("Trout").HasOneOrMoreRemaining());
		Scenario scenario = Engine.Find("travel").GetComponent<MoveToLocationHandler>().scenarioHandler.GetCurrentScenario();
		// Moving to Pine Forest and then passing an hour hides the fish button away from the
		// water.
		scenario.MoveToNewLocation(Engine.Find("Pine Forest").GetComponent<ScenarioLocation>());
		clock.increaseMinutes(60);
		Assert.False(Shown("fishButton"));
	}

	[Fact]
	public void ASetSnareCatchesByTheDayAndTheCatchIsCollected()
	{
		StartHunt();
		clock.increaseMinutes(GameTimeTicks.MINUTES_PER_DAY);
		// A day with no snare set catches nothing.
		Assert.Equal(0, Stat("Snare_Catch").GetRemainingCount());
		Stat("Minute_Of_Day").SetRemainingCountTo(5 * GameTimeTicks.MINUTES_PER_HOUR);
		Engine.Press("activeTraps", "UpdateCurrentlyAvailableTrapsUI");
		// At 5:00 the trap list is empty until a snare count of 1 is set.
		Assert.Equal("(none)", TextOf("activeTraps"));
		Stat("Snare").SetRemainingCountTo(1);
		Engine.Press("activeTraps", "UpdateCurrentlyAvailableTrapsUI");
		Assert.Equal("Snare", TextOf("activeTraps"));
		Stat("Stamina").SetRemainingCountTo(15);
		Engine.Step();
		int vibrations = Engine.Vibrations;
		clock.increaseMinutes(2 * GameTimeTicks.MINUTES_PER_HOUR);
		// Two hours after 5:00 the snare has caught one: its notice shows, its sound plays, and
		// the device vibrates once.
		Assert.Equal(1, Stat("Snare_Catch").GetRemainingCount());
		Assert.True(Shown("trapCaughtSomething"));
		Assert.True(Engine.Find("trapSuccessSound").activeSelf);
		Assert.Equal(vibrations + 1, Engine.Vibrations);
		int meat = Stat("Raw Meat").GetRemainingCount();
		// the snare's use button
		Engine.Press("Snare", "Use");
		// Collecting adds one raw meat and empties the catch.
		Assert.Equal(meat + 1, Stat("Raw Meat").GetRemainingCount());
		Assert.Equal(0, Stat("Snare_Catch").GetRemainingCount());

		clock.increaseMinutes(GameTimeTicks.MINUTES_PER_DAY);
		// A day later the snare has caught again, and travelling on hides the notice.
		Assert.True(Shown("trapCaughtSomething"));
		Engine.Press("travel", "MoveNormalSpeedToNextLocation");
		Assert.False(Shown("trapCaughtSomething"));
	}

	[Fact]
	public void ABearsTracksBringItsAttackAndASnakesItsBiteWhoseVenomKills()
	{
		Messenger.AddListener("UnlockAchievementSnakeBite", () => heard.Add("UnlockAchievementSnakeBite"));
		StartHunt("Bear");
		FindTracks();
		Assert.True(Shown("BearTrackImage"));
		// The bear's attack comes a few seconds after the tracks, not at once.
		Assert.False(Shown("woundScreen"));
		Engine.RunSeconds(2.6f);
		Assert.True(Shown("bearWound"));
		Assert.Equal("I got seriously INJURED... I'm not sure if I'm going to make it.", TextOf("woundText"));
		// A product of 1 checks the rib cage, arm and leg injuries at once: each must be 1, given
		// that no count is negative.
		Assert.Equal(1, Stat("Rib_Cage_Injury").GetRemainingCount() * Stat("Arm_Injury").GetRemainingCount() * Stat("Leg_Injury").GetRemainingCount());
		Engine.Press("animalEncounter", "LeaveAreaWithoutTracking");
		Engine.Press("woundScreen", "SetActive", "false");

		Stat("Bear").SetRemainingCountTo(0);
		Stat("Snake").SetRemainingCountTo(1);
		FindTracks();
		Engine.RunSeconds(2.6f);
		Assert.Equal(new[] { "UnlockAchievementSnakeBite" }, heard);
		Assert.True(Shown("snakeBite"));
		// The bite takes all energy.
		Assert.Equal(0, Stat("Energy").GetRemainingCount());
		Assert.Equal("That snake bit me! That hurt... I don't know if it was poisonous but I'm feeling really weak!", TextOf("woundText"));
		// With healing odds at zero, two more hours bring the perish screen, and its text is set
		// two frames later.
		Engine.Find("venom").GetComponent<SnakeBiteModifier>().oddsOfHealingSnakebite = 0;
		clock.increaseMinutes(2 * GameTimeTicks.MINUTES_PER_HOUR);
		Engine.Step();
		Assert.True(Engine.Find("perishScreen").activeSelf);
		Engine.Step();
		Engine.Step();
		Assert.Equal("After 0 day and 0 miles of travel, a venomous bite shut down your body.", TextOf("perished5"));
	}
}
