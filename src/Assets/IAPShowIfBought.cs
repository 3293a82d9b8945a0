/*
 * Activates an object on enable when the full game is owned. It never deactivates it, and caches
 * the singleton lazily.
 */
using UnityEngine;

public class IAPShowIfBought : MonoBehaviour {
    private IAPhandler iapHandler;
    public GameObject showGoIfPurchased;

    private void Awake() {}

    private void OnEnable() {
        if (iapHandler == null) {
            iapHandler = IAPhandler.Instance;
        }
        if (iapHandler != null && iapHandler.HasBoughtFullGame()) {
            showGoIfPurchased.SetActive(true);
        }
    }
}
