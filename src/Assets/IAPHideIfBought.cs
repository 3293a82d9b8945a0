/*
 * Hides one object once the full game has been bought. It checks at Start and again whenever any
 * of three purchase-completed messages arrives.
 */
using UnityEngine;

public class IAPHideIfBought : MonoBehaviour {
    public GameObject hideIfPurchasedGO;

    /// <summary>
    /// Listeners are added in OnEnable and removed in OnDisable so a disabled object gets no
    /// messages. All three messages lead to the same full-game check.
    /// </summary>
    private void OnEnable() {
        Messenger.AddListener("CompletedBuyingSupportDevelopmentPurchase", OnCompletedPurchase);
        Messenger.AddListener("CompletedBuyingRemoveAdsPurchase", OnCompletedPurchase);
        Messenger.AddListener("CompletedBuyingFullGameWolfEdition", OnCompletedPurchase);
    }

    private void OnDisable() {
        Messenger.RemoveListener("CompletedBuyingSupportDevelopmentPurchase", OnCompletedPurchase);
        Messenger.RemoveListener("CompletedBuyingRemoveAdsPurchase", OnCompletedPurchase);
        Messenger.RemoveListener("CompletedBuyingFullGameWolfEdition", OnCompletedPurchase);
    }

    private void OnCompletedPurchase() {
        HideIfBought();
    }

    /// <summary>
    /// A missing target is only logged here; HideIfBought still runs.
    /// </summary>
    private void Start () {
        if (hideIfPurchasedGO == null) {
            Debug.LogError("hideIfPurchasedGO is null! go: " + gameObject.name);
        }
        HideIfBought();
    }

    private void HideIfBought() {
        // Nothing happens when the IAP singleton is absent or the full game is not owned. This
        // method only hides the object and never shows it again.
        if (IAPhandler.Instance != null && IAPhandler.Instance.HasBoughtFullGame()) {
            hideIfPurchasedGO.SetActive(false);
        }
    }
}
