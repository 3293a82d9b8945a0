/*
 * Fills a label with the product's price and currency code the first time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPshowItemPrice : MonoBehaviour {
    public Text descriptionUi;
    public string productCode = string.Empty;
    private string description = string.Empty;

    private void OnEnable () {
        // The built string always contains a space, so after the first enable it is never empty
        // and the text is not refreshed again.
        if (description == string.Empty) {
            description = string.Empty + IAPhandler.Instance.GetProductPrice(productCode) + " " + IAPhandler.Instance.GetCurrencyCode() + string.Empty;
            descriptionUi.text = description;
        }
    }
}
