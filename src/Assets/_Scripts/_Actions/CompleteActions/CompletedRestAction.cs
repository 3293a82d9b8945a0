/*
 * When CompletedAction arrives, shows one object, hides another and broadcasts RestingCompleted;
 * DoingAction is subscribed, but its handler does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompletedRestAction : MonoBehaviour {
    public GameObject hideOnCompleted;
    public GameObject showOnCompleted;
    public GameObject resultContainer;
    public Text result;

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
    }

    private void OnEnable() {
        // Subscriptions follow the enabled state, so a disabled instance misses completions.
        Messenger.AddListener("DoingAction", OnResting);
        Messenger.AddListener("CompletedAction", OnCompletedResting);
    }

    private void OnDisable() {
        Messenger.RemoveListener("DoingAction", OnResting);
        Messenger.RemoveListener("CompletedAction", OnCompletedResting);
    }

    private void OnResting() {
    }

    private void OnCompletedResting() {
        showOnCompleted.SetActive(true);
        hideOnCompleted.SetActive(false);

        Messenger.Broadcast("RestingCompleted");
    }
}
