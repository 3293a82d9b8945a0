/*
 * Holds the destination location of one path choice and fills its info panel. InitPath stores the
 * location, fills the daytime text and marks the path as initialized. The daytime and nighttime
 * views can then be switched. The nighttime view does not use the stored location.
 */
using UnityEngine;

public class NextLocationPath : MonoBehaviour {
    public ScenarioLocation arriveToLocation;
    public FillLocationPathInfo fillLocationPathInfo;
    [Header("--- debug info ---")]
    public bool pathInitCompleted; 

    public void InitPath(ScenarioLocation location) {
        SetArriveToLocation(location);
        InitTexts();
        pathInitCompleted = true;
    }

    public void ShowDayTimeDescription() {
        fillLocationPathInfo.FillUI(arriveToLocation);
    }

    public void ShowNightTimeDescription() {
        fillLocationPathInfo.FillUIWithNightTimeInfo();
    }

    /// <summary>
    /// A path counts as generated only when a destination has been assigned.
    /// </summary>
    public bool IsGenerated() {
        if (arriveToLocation != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A missing destination only triggers a warning, so callers may still receive null.
    /// </summary>
    public ScenarioLocation GetArriveToLocation() {
        if (!IsGenerated()) {
            Debug.LogWarning("arrive to location has not been generated");
        }
        return arriveToLocation;
    }

    private void SetArriveToLocation(ScenarioLocation location) {
        this.arriveToLocation = location;
    }

    private void InitTexts() {
        fillLocationPathInfo.FillUI(arriveToLocation);
    }

}
