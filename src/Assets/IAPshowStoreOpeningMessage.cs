/*
 * Drives a per-frame "opening store" status label until the IAP handler reports it is initialized,
 * then deactivates its own object. The label shows one of several states: a missing handler, a
 * failure with its reason, or an animated dot trail. Once more than 5 seconds have passed since
 * the level loaded, a hint about connectivity is added.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPshowStoreOpeningMessage : MonoBehaviour {
    private IAPhandler iapHandler;
    public Text loading;
    /// <summary>
    /// Time.time at which the dot trail may grow next; 0 lets the first update happen at once.
    /// </summary>
    private float nextDotUpdate = 0;
    private string dots = ".";

    private void Start() {
        this.iapHandler = IAPhandler.Instance;
    }

    private void Update() {
        if (this.iapHandler == null) {
            this.loading.text = "Store seems to be closed... this is actually bad. Please contact the developer.";
            return;
        }
        if (this.iapHandler.IsInitialized()) {
            this.gameObject.SetActive(false);
        } else {
            if (this.iapHandler.HasInitializationFailed()) {
                this.loading.text = "Store is closed... because: " + this.iapHandler.GetInitializationFailureReason();
                return;
            }
            this.UpdateDots();
            string extraMessage = string.Empty;
            // The hint text depends on Application.internetReachability: a NotReachable value gets
            // the offline message, anything else gets the generic connection question.
            if (Time.timeSinceLevelLoad > 5) {
                if (Application.internetReachability == NetworkReachability.NotReachable) {
                    extraMessage = "\n\nThis takes longer than it should. Your device might be offline and it cannot connect to store.";
                } else {
                    extraMessage = "\n\nThis takes longer than it should. Is your internet connection OK?";
                }
            }
            this.loading.text = "Opening store" + this.dots + extraMessage;
        }
    }

    /// <summary>
    /// Adds one dot at most every 0.1 seconds. When the trail equals the long literal, it restarts
    /// at a single dot, so the animation loops.
    /// </summary>
    private void UpdateDots() {
        if (Time.time > this.nextDotUpdate) {
            this.dots = this.dots + ".";
            if (this.dots == "...............") {
                this.dots = ".";
            }
            this.nextDotUpdate = Time.time + 0.1f;
        }
    }
}
