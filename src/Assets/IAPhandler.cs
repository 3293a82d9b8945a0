/*
 * Sets up Unity IAP with three products and keeps the store controller once initialization
 * succeeds. It answers ownership, price, currency and receipt queries from that controller.
 * Purchases start through InitiatePurchase, and their outcomes come back through ProcessPurchase
 * or OnPurchaseFailed. Each outcome is published as a Messenger event, and failure reasons are
 * kept for the UI to read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

// the in-app store: initialises the billing service with the game's products, tells what is owned and buys
public class IAPhandler : MonoBehaviour, IStoreListener {
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one callers reach.
    /// </summary>
    public static IAPhandler Instance { get; set; }

    public IAPproduct fullGameWolfEdition;
    public IAPproduct removeAds;
    public IAPproduct supportDevelopment;

    /// <summary>
    /// This becomes true after either callback, so it means the attempt has finished, not that it
    /// succeeded.
    /// </summary>
    public bool initializationCompleted = false;
    public bool receiptValidatorCheckFailed = false;

    /// <summary>
    /// This stays null until OnInitialized, and IsInitialized and every product query depend on it.
    /// </summary>
    private IStoreController storeController;
    private bool initializationFailed = false;
    private InitializationFailureReason initializationFailureReason;
    private PurchaseFailureReason purchaseFailureReason = PurchaseFailureReason.Unknown;

    private void Awake() {
        Instance = this;
        // Keeps the handler alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }

    private void Start() {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // The full game and remove-ads products are non-consumable, so their receipts mark
        // ownership. Support development is consumable and can be bought again.
        builder.AddProduct(fullGameWolfEdition.productCode, ProductType.NonConsumable);
        builder.AddProduct(removeAds.productCode, ProductType.NonConsumable);
        builder.AddProduct(supportDevelopment.productCode, ProductType.Consumable);
        // Initialization answers asynchronously through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        storeController = controller;
        initializationCompleted = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        initializationFailed = true;
        initializationFailureReason = error;
        initializationCompleted = true;
    }

    public bool IsInitialized() {
        return storeController != null;
    }

    public bool HasInitializationFailed() {
        return initializationFailed;
    }

    public bool GetInitializationFailed() {
        return HasInitializationFailed();
    }

    public string GetInitializationFailureReason() {
        return initializationFailureReason.ToString();
    }

    public PurchaseFailureReason GetPurchaseFailureReason() {
        return purchaseFailureReason;
    }

    /// <summary>
    /// Returns null before initialization, which makes every caller fall back to a placeholder or
    /// false.
    /// </summary>
    Product GetProduct(string productCode) {
        if (!IsInitialized()) {
            return null;
        }
        return storeController.products.WithID(productCode);
    }

    public string GetProductPrice(string productCode) {
        Product product = GetProduct(productCode);
        if (product == null) {
            return "-";
        }
        // The price is a bare number with two decimals and a dot, so 1.5 becomes "1.50". The
        // currency comes separately from GetCurrencyCode.
        return product.metadata.localizedPrice.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }

    public string GetCurrencyCode() {
        Product product = GetProduct(fullGameWolfEdition.productCode);
        if (product == null) {
            return string.Empty;
        }
        return product.metadata.isoCurrencyCode;
    }

    /// <summary>
    /// Lists "id receipt" pairs joined by commas, and gives an empty string when no product has a
    /// receipt.
    /// </summary>
    public string GetReceiptsAsString() {
        if (!IsInitialized()) {
            return "-";
        }
        List<string> receipts = new List<string>();
        foreach (Product product in storeController.products.all) {
            if (product.hasReceipt) {
                receipts.Add(product.definition.id + " " + product.receipt);
            }
        }
        return string.Join(", ", receipts);
    }

    /// <summary>
    /// Ownership means the full game product exists and has a receipt, so before initialization the
    /// result is false.
    /// </summary>
    public bool HasBoughtFullGame() {
        Product product = GetProduct(fullGameWolfEdition.productCode);
        return product != null && product.hasReceipt;
    }

    public string GetGameLicenceText() {
        if (HasBoughtFullGame()) {
            return " / FULL GAME: WOLF EDITION";
        }
        return " / FREE GAME";
    }

    public void IAPBuyRemoveAds() {
        BuyProduct(removeAds);
    }

    public void IAPBuyFullGameWolfEdition() {
        BuyProduct(fullGameWolfEdition);
    }

    public void IAPBuySupportDevelopment() {
        BuyProduct(supportDevelopment);
    }

    void BuyProduct(IAPproduct product) {
        // The receipt flag is reset on each attempt, so it only reflects the latest purchase.
        receiptValidatorCheckFailed = false;
        if (!IsInitialized()) {
            // An uninitialized store still reports through the usual failure path, with no
            // product.
            OnPurchaseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
            return;
        }
        storeController.InitiatePurchase(product.productCode);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
        Product product = e.purchasedProduct;
        // A purchase without a receipt raises the flag and its own event, but it is still marked
        // complete.
        if (!product.hasReceipt) {
            receiptValidatorCheckFailed = true;
            Messenger.Broadcast("PurchaseFailedNotValidReceipt");
            return PurchaseProcessingResult.Complete;
        }
        if (product.definition.id == fullGameWolfEdition.productCode) {
            Messenger.Broadcast("CompletedBuyingFullGameWolfEdition");
        } else if (product.definition.id == removeAds.productCode) {
            Messenger.Broadcast("CompletedBuyingRemoveAdsPurchase");
        } else if (product.definition.id == supportDevelopment.productCode) {
            Messenger.Broadcast("CompletedBuyingSupportDevelopmentPurchase");
        }
        // An id matching none of the three products is completed without any event.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
        purchaseFailureReason = reason;
        Messenger.Broadcast("PurchaseFailed");
    }
}
