/*
 * Writes the current location name in capitals and the miles from safety into one text line. The
 * line is rebuilt in Start, every frame, and on the location and new-day messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayRemainingTravelProgress : MonoBehaviour {

    public Text currentValueText;

    public MultipleRemaining milesFromSafety;
    public MultipleRemaining milesTraveled;
    public MultipleRemaining daysSurvived;

    public ScenarioHandler scenarioHandler;

	// Use this for initialization
	void Start () {
        UpdateTexts();
    }
    /// <summary>
    /// Listeners are added on enable and removed on disable, so messages reach this component only
    /// while it is active.
    /// </summary>
    private void OnEnable() {
        Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.AddListener("SurvivedAnotherDay", OnSurvivedAnotherDay);
    }
    private void OnDisable() {
        Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.RemoveListener("SurvivedAnotherDay", OnSurvivedAnotherDay);
    }
    private void OnUpdatedCurrentLocation() {
        UpdateTexts();
    }
    private void OnSurvivedAnotherDay() {
        UpdateTexts();
    }
    
	void Update () {
        UpdateTexts();
	}

    private void UpdateTexts() {
        string locationName = scenarioHandler.GetCurrentLocationName();

        locationName = locationName.ToUpper();

        // For example, a location named Cabin with 12 remaining gives "CABIN / 12 MILES FROM
        // SAFETY".
        currentValueText.text = locationName + " / " + milesFromSafety.GetRemainingCount() + " MILES FROM SAFETY";
    }
}
