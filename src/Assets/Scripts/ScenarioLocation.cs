/*
 * Describes one travel destination: what shelter, animals, forage and water it offers, how far it
 * brings the player toward safety, and how travel there is rated. Spawner methods add stock to
 * attached MultipleRemaining counters (the shelter, random animal tracks, a random forage find).
 * Query methods read that stock back, for example listing animals with tracks left before picking
 * one to hunt. On arrival, NotifyEvent can broadcast a configured Messenger event.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ScenarioLocation : MonoBehaviour {
    /// <summary>
    /// Speed levels run from 1 to 5, and travelSpeed defaults to the normal level, 3.
    /// </summary>
    const int TRAVEL_SPEED_VERY_SLOW = 1;
    const int TRAVEL_SPEED_SLOW = 2;
    const int TRAVEL_SPEED_NORMAL = 3;
    const int TRAVEL_SPEED_FAST = 4;
    const int TRAVEL_SPEED_VERY_FAST = 5;

    [Header("--- Shelters available to build ---")]
	public MultipleRemaining shelterCanBeBuilt;
	public HuntAnimal[] animalsToTrackOrHunt;

	[Header("--- Foraging ---")]
	public MultipleRemaining[] findResourcesWhenForaging;

	[Header("--- primary: trap / specials ---")]
	public GameObject primaryAction;

	[Header("--- water source---")]
	public bool hasWaterSource;
	public bool moreFishAppearsOnMorning;

	[Header("--- wood and dry ground ---")]
	public bool hasWood = true;
	public bool hasDryGround = true;

	public string locationName = "Riverside";
	public bool notifyOnArrival;
	public int travelSpeed = TRAVEL_SPEED_NORMAL;
	public int travelMilesPerHour = 4;

	[Header("--- Path to it ---")]
	public string description = string.Empty;
	public int closerToSafetyMiles = 7;
	public bool isFinalLocation;

	[Header("--- Animals ---")]
	public int oddsOfAnimalsToAppear = 100;
	public string notifyEventNameOnArrival = "notifySomething";

	public string GetLocationName() {
		return locationName;
	}

	public int GetCloserToSafetyMiles() {
		return closerToSafetyMiles;
	}

	// what the location lacks, for the path's info
	public string GetWeaknessesText() {
		// Each missing feature adds a sentence with a trailing space, and Trim drops the last
		// space; a location lacking nothing yields an empty string.
		string weaknesses = string.Empty;
		if (!hasWaterSource) {
			weaknesses += "NO WATER SOURCE. ";
		}
		if (!CanFindResourcesWhenForaging()) {
			weaknesses += "NOTHING TO FORAGE. ";
		}
		return weaknesses.Trim();
	}

	public bool GetCanFishInThisLocation() {
		return hasWaterSource;
	}

	// the animals that left tracks here
	System.Collections.Generic.List<HuntAnimal> GetTrackedAnimals() {
		System.Collections.Generic.List<HuntAnimal> tracked = new System.Collections.Generic.List<HuntAnimal>();
		foreach (HuntAnimal animal in animalsToTrackOrHunt) {
			// An animal counts as tracked only while the MultipleRemaining on its own GameObject
			// reports stock.
			if (animal.GetComponent<MultipleRemaining>().HasOneOrMoreRemaining()) {
				tracked.Add(animal);
			}
		}
		return tracked;
	}

	public bool HasAnimalsToHunt() {
		return GetTrackedAnimals().Count > 0;
	}

	public HuntAnimal GetRandomAnimalToHunt() {
		System.Collections.Generic.List<HuntAnimal> tracked = GetTrackedAnimals();
		if (tracked.Count == 0) {
			return null;
		}
		// Int Range excludes the upper bound, so each index from 0 to Count-1 can be picked.
		return tracked[UnityEngine.Random.Range(0, tracked.Count)];
	}

	public int GetOddsOfAnimalsToAppear() {
		return oddsOfAnimalsToAppear;
	}

	public bool GetHasWaterSource() {
		return hasWaterSource;
	}

	public bool CanFindResourcesWhenForaging() {
		// True whenever the array has entries, whatever their counts; forage stock is created by
		// FindResourcesWhenForaging itself.
		if (findResourcesWhenForaging.Length > 0) {
			return true;
		}
		return false;
	}

	public MultipleRemaining FindResourcesWhenForaging() {
		if (CanFindResourcesWhenForaging()) {
			// Picks one configured resource at random and adds one to its count, so each forage
			// call creates the stock it returns.
			MultipleRemaining resourceToFind = findResourcesWhenForaging[UnityEngine.Random.Range(0, findResourcesWhenForaging.Length)];
			resourceToFind.IncreaseRemainingCountByOne();
			return resourceToFind;
		}

		return null;
	}
    
	void Start() {
		// Only a warning is logged; GenerateShelter skips a null shelter.
		if (shelterCanBeBuilt == null) {
			Debug.LogWarning("sheltercanbebuilt must not be null: " + this.gameObject.name);
		}
	}

	void Update () {
	}

	public void HidePrimaryAction() {
		if (primaryAction != null) {
			primaryAction.SetActive(false);
		}
	}

	public void ShowPrimaryAction() {
		if (primaryAction != null) {
			primaryAction.SetActive(true);
		}
	}

	public void GenerateAnimalTracks() {
		Debug.Log("----- generate tracks");
		// Int Range(1, 100) yields 1–99, so odds of 100 or more always pass and 0 never does; e.g.
		// odds of 30 pass on rolls 1–30, 30 chances in 99.
		if (animalsToTrackOrHunt.Length > 0 && UnityEngine.Random.Range(1, 100) <= oddsOfAnimalsToAppear) {
			HuntAnimal animalTracksToPutDown = animalsToTrackOrHunt[UnityEngine.Random.Range(0, animalsToTrackOrHunt.Length)];
			Debug.Log(
			"----- done: " + animalTracksToPutDown.gameObject.name
			);

			animalTracksToPutDown.IncreaseRemainingBy(1);
		}
	}

	public void GenerateShelter() {
		if (shelterCanBeBuilt != null) {
			shelterCanBeBuilt.IncreaseRemainingCountByOne();
		}
	}

	public void NotifyEvent() {
		// Broadcasts only for locations flagged in the Inspector.
		if (notifyOnArrival) {
			Messenger.Broadcast(notifyEventNameOnArrival);
		}
	}
}
