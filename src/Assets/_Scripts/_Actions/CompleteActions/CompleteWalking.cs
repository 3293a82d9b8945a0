/*
 * When the walking action completes, swaps the shown and hidden objects and calls the survivor's
 * TravelCurrentLocation with 2.0. DoingAction ticks are subscribed but change nothing.
 */
using UnityEngine;

public class CompleteWalking : MonoBehaviour {
    public GameObject hideOnCompleted;
    public GameObject showOnCompleted;
    private TravelMapLocation travelMapLocation;

    // Use this for initialization
    private void Start() {
        // Looked up once, so a Survivor-tagged object must exist when this component starts.
        travelMapLocation = GameObject.FindWithTag("Survivor").GetComponent<TravelMapLocation>();
    }

    private void OnEnable() {
        Messenger.AddListener("DoingAction", OnWalking);
        Messenger.AddListener("CompletedAction", OnCompletedWalking);
    }

    private void OnDisable() {
        Messenger.RemoveListener("DoingAction", OnWalking);
        Messenger.RemoveListener("CompletedAction", OnCompletedWalking);
    }

    public void OnCompletedWalking() {
        showOnCompleted.SetActive(true);
        hideOnCompleted.SetActive(false);

        travelMapLocation.TravelCurrentLocation(2.0f);
    }

    private void OnWalking() {

    }
}
