/*
 * Moves the player along a chain of map locations by miles. After the starting location is
 * announced, it colors that location, rolls its bonuses, and shows its length and which of fishing
 * and trapping it offers. Each TravelCurrentLocation call adds miles and broadcasts the running
 * total. It then either rerolls bonuses or steps to the next location, showing victory once the
 * final one is reached.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles the path (of locations) as well as the current location
/// </summary>
public class TravelMapLocation : MonoBehaviour {

    public float traveled; // distance away from location
	public float totalDistanceTraveled;

	public GameObject currentLocationGO;

	MapLocation currentMapLocation;


	public GameObject victoryUI; // displays finished game! 

    public GameObject fishUI, trapUI;


	public Text distanceToNextLocationText;




	void OnEnable() {
		Messenger.AddListener("StartingLocationInitiated", OnStartingLocationInitiated);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("StartingLocationInitiated", OnStartingLocationInitiated);
	}

	void OnStartingLocationInitiated(){

		// The label is found by tag here, so this handler must run before any travel call writes
		// to it.
		distanceToNextLocationText =  GameObject.FindWithTag("DistanceToNextLocation").GetComponent<Text>();
		
		currentMapLocation = currentLocationGO.GetComponent<MapLocation>();
		
		currentMapLocation.ColorizeThisLocation();
    	currentMapLocation.GenerateLocationBonuses();


		float pathLength = currentMapLocation.locationSizeInMiles;

		distanceToNextLocationText.text = "NEXT LOCATION: " + pathLength.ToString() + " MILES";

         LocationFishingOpportunities fishingOpportunity = currentLocationGO.GetComponent<LocationFishingOpportunities>();
        // if fishing is available
        if(fishingOpportunity) {
            fishUI.SetActive(fishingOpportunity.GetFishingAvailable());

            trapUI.SetActive(fishingOpportunity.GetTrappingAvailable());
        } else {
            fishUI.SetActive(false);
            trapUI.SetActive(false);
        }

        // Only the game total restarts here; traveled, the distance into the current location, is
        // left as it was.
        totalDistanceTraveled = 0;// reset for each game

	}
	
	// Use this for initialization
	void Start () {
		
	}

	public void TravelCurrentLocation (float travel) {
		traveled += travel;
		totalDistanceTraveled += travel;
		
		Messenger<float>.Broadcast("TraveledSoFar", totalDistanceTraveled);
		
		// Overshoot is dropped. With a 5-mile location, 4 miles in and 1.5 more, traveled becomes
		// 5.5 and the next location starts at 0. The label then shows the new location's full
		// length, while the total keeps all 1.5.
		if(traveled >= currentMapLocation.locationSizeInMiles) {
			ReachedNextLocation();	
		} else {
			UpdateBonuses();
		}	
		
		
		float pathLength = currentMapLocation.locationSizeInMiles - traveled;
		
		if(!currentMapLocation.isFinalLocation) {
			distanceToNextLocationText.text = "NEXT LOCATION: " + pathLength.ToString() + " MILES";
		}
	}
	
	
	void UpdateBonuses() {
		
		currentMapLocation.GenerateLocationBonuses();
	
	}
	

	public void ReachedNextLocation () {
		traveled = 0;
		
		currentMapLocation.DimThisLocationColors();

		// The fishing panels are read from the new object before currentMapLocation is switched to
		// it.
		currentLocationGO = currentMapLocation.GetNextLocation();

	    LocationFishingOpportunities fishingOpportunity = currentLocationGO.GetComponent<LocationFishingOpportunities>();
        // if fishing is available
        if(fishingOpportunity) {
            fishUI.SetActive(fishingOpportunity.GetFishingAvailable());

            trapUI.SetActive(fishingOpportunity.GetTrappingAvailable());
        } else {
            fishUI.SetActive(false);
            trapUI.SetActive(false);
        }

		currentMapLocation = currentLocationGO.GetComponent<MapLocation>();
		
		
		currentMapLocation.ColorizeThisLocation();
			
		currentMapLocation.GenerateLocationBonuses();

		// victory UI at the last location
		if(currentMapLocation.isFinalLocation) {
			distanceToNextLocationText.text = string.Empty;
			victoryUI.SetActive(true);
		}

	}
	
}
