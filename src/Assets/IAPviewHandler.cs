/*
 * Controls the in-app purchase panel. It keeps the buy button hidden when the full game is owned
 * or when hiding is forced. It forwards buy requests to the IAP singleton and reacts to purchase
 * outcome messages. Start caches the singleton and checks the button once. A coroutine then checks
 * again after store initialization completes, and Update re-applies visibility every frame.
 * Success messages swap the panel container for a thank-you object and play a sound. Failure
 * messages show a failure object with a readable reason.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class IAPviewHandler : MonoBehaviour {
    /// <summary>
    /// Once set, this flag keeps the buy button hidden every frame, because nothing in this class
    /// resets it.
    /// </summary>
    public bool forceBannerToBeHidden = false;
    private IAPhandler iapHandler;
    public GameObject IAPBuyButtonGO;
    public GameObject IAPcontainerGO;
    public GameObject showAfterBoughtRemoveAdsGO;
    public GameObject showAfterBoughtSupportDevelopmentGO;
    public GameObject showAfterBoughtFullGameWolfEditionGO;
    public GameObject showAfterFailedPurchaseGO;
    public AudioSource playAudioAfterPurchaseSuccess;
    public Text failureReason;

    public void HideBannerForNow() {
        this.forceBannerToBeHidden = true;
    }

    /// <summary>
    /// Button visibility is recalculated from scratch on each call, so a purchase or a forced hide
    /// takes effect on the next frame.
    /// </summary>
    private void UpdateBuyButtonsVisibility() {
        if (this.iapHandler.HasBoughtFullGame() || this.forceBannerToBeHidden) {
            this.IAPBuyButtonGO.SetActive(false);
        } else {
            this.IAPBuyButtonGO.SetActive(true);
        }
    }

    private void Awake() {	}

    /// <summary>
    /// If the singleton is missing, Start throws before iapHandler is set, and Update's null guard
    /// then keeps this component idle.
    /// </summary>
    private void Start() {
        this.iapHandler = IAPhandler.Instance;
        if (this.iapHandler == null) {
            throw new UnityException("iapviewhandler is null and this should not happen. we might consider reloading first scene");
        }
        this.UpdateBuyButtonsVisibility();
        base.StartCoroutine(this.DelayedUpdateButtons());
    }

    /// <summary>
    /// Polls once per second until the handler reports initialization done, then updates the button
    /// and saves PlayerPrefs.
    /// </summary>
    private IEnumerator DelayedUpdateButtons() {
        while (!this.iapHandler.initializationCompleted) {
            yield return new WaitForSeconds(1);
        }

        this.UpdateBuyButtonsVisibility();

        PlayerPrefs.Save();
        yield break;
    }

    public void BuyRemoveAds() {
        this.iapHandler.IAPBuyRemoveAds();
    }

    public void BuyFullGameWolfEdition() {
        this.iapHandler.IAPBuyFullGameWolfEdition();
    }

    public void BuySupportDevelopment() {
        this.iapHandler.IAPBuySupportDevelopment();
    }

    /// <summary>
    /// The same handler serves both "PurchaseFailed" and "PurchaseFailedNotValidReceipt". Removal
    /// in OnDisable mirrors these five registrations exactly.
    /// </summary>
    private void OnEnable() {
        Messenger.AddListener("CompletedBuyingSupportDevelopmentPurchase", OnCompletedBuyingSupportDevelopmentPurchase);
        Messenger.AddListener("PurchaseFailed", OnPurchaseFailed);
        Messenger.AddListener("CompletedBuyingRemoveAdsPurchase", OnCompletedBuyingRemoveAdsPurchase);
        Messenger.AddListener("CompletedBuyingFullGameWolfEdition", OnCompletedBuyingFullGameWolfEdition);
        Messenger.AddListener("PurchaseFailedNotValidReceipt", OnPurchaseFailed);
    }

    private void OnDisable() {
        Messenger.RemoveListener("CompletedBuyingSupportDevelopmentPurchase", OnCompletedBuyingSupportDevelopmentPurchase);
        Messenger.RemoveListener("PurchaseFailed", OnPurchaseFailed);
        Messenger.RemoveListener("CompletedBuyingRemoveAdsPurchase", OnCompletedBuyingRemoveAdsPurchase);
        Messenger.RemoveListener("CompletedBuyingFullGameWolfEdition", OnCompletedBuyingFullGameWolfEdition);
        Messenger.RemoveListener("PurchaseFailedNotValidReceipt", OnPurchaseFailed);
    }

    private void Update () {
        if (this.iapHandler != null) {
            this.UpdateCanvas();
		}
	}

    private void UpdateCanvas () {
        this.UpdateBuyButtonsVisibility();
    }

    /// <summary>
    /// A failed receipt validation takes precedence over the store's failure reason. Reasons not
    /// listed in the switch leave the text as "-".
    /// </summary>
    private void OnPurchaseFailed() {
        this.IAPcontainerGO.SetActive(false);
        this.showAfterFailedPurchaseGO.SetActive(true);
        string txt = "-";
        if (this.iapHandler.receiptValidatorCheckFailed) {
            txt = "invalid receipt";
        } else {
            PurchaseFailureReason reason = this.iapHandler.GetPurchaseFailureReason();
            switch (reason) {
                case PurchaseFailureReason.DuplicateTransaction:
                    txt = "duplicate transactions error";
                    break;
                case PurchaseFailureReason.ExistingPurchasePending:
                    txt = "your existing purchase is pending";
                    break;
                case PurchaseFailureReason.PaymentDeclined:
                    txt = "payment was declined";
                    break;
                case PurchaseFailureReason.ProductUnavailable:
                    txt = "product is unavailable";
                    break;
                case PurchaseFailureReason.PurchasingUnavailable:
                    txt = "purchasing is unavailable";
                    break;
                case PurchaseFailureReason.SignatureInvalid:
                    txt = "receipt signature validation failed";
                    break;
                case PurchaseFailureReason.UserCancelled:
                    txt = "it seems the transaction was cancelled";
                    break;
                case PurchaseFailureReason.Unknown:
                    txt = "unknown error.";
                    break;
            }
        }
        this.failureReason.text = txt;
    }

    /// <summary>
    /// Each success handler null-checks every object and the audio source, so any of them may be
    /// left unassigned in the scene.
    /// </summary>
    private void OnCompletedBuyingSupportDevelopmentPurchase() {
        if (this.IAPcontainerGO != null) {
            this.IAPcontainerGO.SetActive(false);
        }
        if (this.showAfterBoughtSupportDevelopmentGO != null) {
            this.showAfterBoughtSupportDevelopmentGO.SetActive(true);
        }
        if (this.playAudioAfterPurchaseSuccess != null) {
            this.playAudioAfterPurchaseSuccess.Play();
        }
    }

    private void OnCompletedBuyingFullGameWolfEdition() {
        if (this.IAPcontainerGO != null) {
            this.IAPcontainerGO.SetActive(false);
        }
        if (this.showAfterBoughtFullGameWolfEditionGO != null) {
            this.showAfterBoughtFullGameWolfEditionGO.SetActive(true);
        }
        if (this.playAudioAfterPurchaseSuccess != null) {
            this.playAudioAfterPurchaseSuccess.Play();
        }
    }

    private void OnCompletedBuyingRemoveAdsPurchase() {
        if (this.IAPcontainerGO != null) {
            this.IAPcontainerGO.SetActive(false);
        }
        if (this.showAfterBoughtRemoveAdsGO != null) {
            this.showAfterBoughtRemoveAdsGO.SetActive(true);
        }
        if (this.playAudioAfterPurchaseSuccess != null) {
            this.playAudioAfterPurchaseSuccess.Play();
        }
    }

}
