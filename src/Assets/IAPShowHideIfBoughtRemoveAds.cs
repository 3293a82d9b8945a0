/*
 * Shows one of two objects depending on whether the full game is owned, so exactly one of them is
 * active after each check.
 */
using UnityEngine;

public class IAPShowHideIfBoughtRemoveAds : MonoBehaviour {
    private IAPhandler iapHandler;
    public GameObject showGoIfPurchased;
    public GameObject showGoIfNotPurchased;

    /// <summary>
    /// Any of the three completion messages triggers the same re-check, so the pair flips as soon
    /// as a purchase completes.
    /// </summary>
    private void OnEnable() {
        Messenger.AddListener("CompletedBuyingFullGameWolfEdition", OnCompletedPurchase);
        Messenger.AddListener("CompletedBuyingSupportDevelopmentPurchase", OnCompletedPurchase);
        Messenger.AddListener("CompletedBuyingRemoveAdsPurchase", OnCompletedPurchase);
    }

    private void OnDisable() {
        Messenger.RemoveListener("CompletedBuyingFullGameWolfEdition", OnCompletedPurchase);
        Messenger.RemoveListener("CompletedBuyingSupportDevelopmentPurchase", OnCompletedPurchase);
        Messenger.RemoveListener("CompletedBuyingRemoveAdsPurchase", OnCompletedPurchase);
    }

    private void OnCompletedPurchase() {
        CheckIfBought();
    }

    private void Start() {
        Debug.Log("show if bought thing:" + gameObject.name);
        // The singleton is cached here, so CheckIfBought relies on Start having run first.
        iapHandler = IAPhandler.Instance;
        CheckIfBought();
    }

    public void CheckIfBought () {
		if (iapHandler.HasBoughtFullGame()) {
            showGoIfPurchased.SetActive(true);
            showGoIfNotPurchased.SetActive(false);
        } else {
            showGoIfPurchased.SetActive(false);
            showGoIfNotPurchased.SetActive(true);
        }
    }
}
