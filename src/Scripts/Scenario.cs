/*
 * Holds one scenario's settings, its locations and the location the player is at. Locations sit
 * under containers, with normal and great ones drawn at random. MoveToRandomLocation picks a great
 * location once milesTraveled passes the nextGreatLocationMiles mark and any great location still
 * has a count left; otherwise it picks a normal one. MoveToNewLocation and InitStartingLocation
 * both go through SetCurrentScenarioLocation, which resets the action panels, and then have the
 * new location generate animal tracks and shelter.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scenario : MonoBehaviour {

    public string scenarioName = "PIKE LAKE CABIN";
    public string scenarioObjective = "PIKE LAKE CABIN / Catch a fish and get back to home.";
    public string scenarioObjectiveShort = "Try fishing at Lake Cabin and get back home";

    public string assessScenarioSituationText = string.Empty;

    public int milesToWinOnEasy = 10;
    public int milesToWinOnTough = 10;

    public Transform scenarioSpecificStartingConditions;

    public BackgroundImageHandler backgroundImageHandler;
    public Image scenarioBackgroundImage;

    public GameObject[] craftables;

    [Header("--- Locations ---")]
    public ScenarioLocation startingLocation;
    public ScenarioLocation currentLocation;
    /// <summary>
    /// Set only by GetRandomNormalLocation and read by GetRandomAlternativeLocation to avoid
    /// repeating that pick.
    /// </summary>
    ScenarioLocation lastRandomNormalLocation;
    /// <summary>
    /// Holds group containers whose children are the locations; name and final-location lookups
    /// search exactly these two levels.
    /// </summary>
    public Transform locationsContainer; 
    public Transform normalLocationsContainer;
    public Transform greatLocationsContainer;

    [Header("--- Miles ---")]
    public MultipleRemaining milesTraveled;
    /// <summary>
    /// Miles-traveled mark that must be passed before a great location can be drawn.
    /// </summary>
    public MultipleRemaining nextGreatLocationMiles;
    public int greatLocationEveryMiles = 20; 

    [Header("--- Actions ---")]
    public Transform PrimaryActionsContainer;
    public Transform SecondaryActionsContainer;

    public int GetMilesToWinOnEasy() {
        return milesToWinOnEasy;
    }

    public int GetMilesToWinOnTough() {
        return milesToWinOnTough;
    }

    public void UpdateScenarioBackgroundImage() {
        backgroundImageHandler.SetCurrentBackgroundImage(scenarioBackgroundImage);
    }

    public bool IsPikeLake() {
        // Case-insensitive prefix test, so "Pike Lake Cabin" returns true.
        return scenarioName.ToUpper().StartsWith("PIKE LAKE");
    }

    public string GetScenarioName() {
        return scenarioName;
    }

    public string GetScenarioNameAndObjectiveText() {
        return scenarioName.ToUpper() + "\n" + GetScenarioObjectiveText();
    }

    public string GetScenarioObjectiveText() {
        return scenarioObjective;
    }

    public string GetScenarioObjectiveTextShort() {
        return scenarioObjectiveShort;
    }

    // Use this for initialization
    void Start () {

        if (startingLocation == null) {
            Debug.LogError("starting location should not be null");
        }
	}

    /// <summary>
    /// Returns the first location two levels down whose GameObject name equals locationName
    /// exactly, or null when none matches. Each visited name is logged.
    /// </summary>
    public ScenarioLocation GetCurrentLocationByName(string locationName) {

        // loop the locationContainer and return the matching inner component
        foreach (Transform container in locationsContainer) {
            Debug.Log("looping:" + container.gameObject.name);
            foreach (Transform child in container) {
                Debug.Log("* looping:" + child.gameObject.name);
                if(child.gameObject.name == locationName) {
                    return child.GetComponent<ScenarioLocation>();
                }
            }
        }

        return null;
    }

    public void LoadStartingLocation() {
        Debug.Log("loading starting location from a file");
    }

    public void InitNextGreatLocationMilesOnNewGame() {
        // With the default of 20, the first great location becomes possible once milesTraveled
        // exceeds 20.
        nextGreatLocationMiles.SetRemainingCountTo(greatLocationEveryMiles);
    }

    public void InitScenarioSpecificStartingConditions() {
        // Each direct child is expected to carry an InitRemainingOnNewGame, whose InitValue is run
        // in child order.
        foreach(Transform t in scenarioSpecificStartingConditions) {
            InitRemainingOnNewGame initRemainingOnNewGame = t.GetComponent<InitRemainingOnNewGame>();
            initRemainingOnNewGame.InitValue();
        }
    }

    public void InitStartingLocation() {
        Debug.Log("init starting location");
        // Unlike MoveToNewLocation, this sets up the start without broadcasting StartedWalking or
        // calling NotifyEvent.
        SetCurrentScenarioLocation(startingLocation);
        currentLocation.GenerateAnimalTracks();
        currentLocation.GenerateShelter();
    }

    // the location where safety is, among the scenario's locations
    public ScenarioLocation GetFinalLocation() {
        // Returns the first child with isFinalLocation set, or null if no location is marked.
        foreach (Transform container in locationsContainer) {
            foreach (Transform child in container) {
                ScenarioLocation location = child.GetComponent<ScenarioLocation>();
                if (location != null && location.isFinalLocation) {
                    return location;
                }
            }
        }
        return null;
    }

    // a random normal location other than the one drawn last, where the scenario has another
    public ScenarioLocation GetRandomAlternativeLocation() {
        // The range excludes last, so the draw covers all but the final child. With 4 children it
        // picks 0 to 2, and if that equals the last normal pick, child 3 is used instead.
        int last = normalLocationsContainer.childCount - 1;
        ScenarioLocation location = normalLocationsContainer.GetChild(Random.Range(0, last)).GetComponent<ScenarioLocation>();
        if (location == lastRandomNormalLocation) {
            location = normalLocationsContainer.GetChild(last).GetComponent<ScenarioLocation>();
        }
        return location;
    }

    public bool GreatLocationsStillExist() {
        foreach (Transform t in greatLocationsContainer) {
            // Each great location must have a MultipleRemaining; one with a count left is enough
            // to allow great picks.
            if (t.GetComponent<MultipleRemaining>().HasOneOrMoreRemaining()) {
                return true;
            }
        }
        return false;
    }

    // select random great location
    public ScenarioLocation GetRandomGreatLocation() {
        Transform locationTransform = greatLocationsContainer.GetChild(Random.Range(0, greatLocationsContainer.childCount));
        ScenarioLocation location = locationTransform.GetComponent<ScenarioLocation>();

        // HACK: remove this location from grand locations
        MultipleRemaining remaining = location.gameObject.GetComponent<MultipleRemaining>();
        // Reducing the chosen location's count is what GreatLocationsStillExist later reads.
        remaining.ReduceRemainingCountByOne();

        return location;
    }

    public ScenarioLocation GetRandomNormalLocation() {
        Transform locationTransform = normalLocationsContainer.GetChild(Random.Range(0, normalLocationsContainer.childCount));
        ScenarioLocation location = locationTransform.GetComponent<ScenarioLocation>();
        lastRandomNormalLocation = location;
        return location;
    }

    public void MoveToRandomLocation() {

        ScenarioLocation tempRandomScenarioLocation;

        if(GreatLocationsStillExist()) {
            // The test is strictly greater. With 21 miles traveled and a mark of 20, a great
            // location is drawn and the mark becomes 41 to 44, since Random.Range(0, 4) on ints
            // yields 0 to 3. At exactly 20, a normal location is drawn.
            if(milesTraveled.GetRemainingCount() > (nextGreatLocationMiles.GetRemainingCount())) {
                // do the great location thing
                tempRandomScenarioLocation = GetRandomGreatLocation();
                nextGreatLocationMiles.SetRemainingCountTo(milesTraveled.GetRemainingCount() + greatLocationEveryMiles + Random.Range(0, 4));
            } else {
                // no great locations for this turn. 
                tempRandomScenarioLocation = GetRandomNormalLocation();
            }
        } else {
            // there is no great location left, so let's not do the great location thing
            tempRandomScenarioLocation = GetRandomNormalLocation();
        }

        MoveToNewLocation(tempRandomScenarioLocation);
    }

    public string GetCurrentLocationName() {
        if(currentLocation != null) {
            return currentLocation.gameObject.name;
        }
        // Placeholder name while no location is set.
        return "---";
    }

    public void MoveToNewLocation(ScenarioLocation newLocation) {
        // let's clear values???
        ResetOldLocation(currentLocation);

        // StartedWalking is broadcast while currentLocation is still the old one.
        Messenger.Broadcast("StartedWalking");

        // update UI here?
        SetCurrentScenarioLocation(newLocation);
        // Tracks and shelter are generated after the switch because they act on currentLocation.
        currentLocation.GenerateAnimalTracks();
        currentLocation.GenerateShelter();

        // information about the location?
        currentLocation.NotifyEvent();
    }

    private void GenerateShelter() {
        currentLocation.GenerateShelter();
    }

    private void ResetOldLocation(ScenarioLocation oldLocation) {
        // reset unconsumed remaining stuffs?
        Debug.LogWarning("what do we want to reset?");
    }

    public void SetCurrentScenarioLocation(ScenarioLocation newLocation) {
        // Assigning first matters, because PopulateTraps calls ShowPrimaryAction on the new
        // currentLocation.
        currentLocation = newLocation;

        PopulateTraps();
        PopulateAnimalHuntOption();
    }

    private void PopulateTraps() {

        // All primary actions are hidden, so only the one the new location shows stays visible.
        foreach (Transform t in PrimaryActionsContainer) {
            t.gameObject.SetActive(false);
        }

        currentLocation.ShowPrimaryAction();
    }

    private void PopulateAnimalHuntOption() {
        // Secondary actions are only hidden here; nothing in this class shows them again.
        foreach (Transform t in SecondaryActionsContainer) {
            t.gameObject.SetActive(false);
        }
    }
}
