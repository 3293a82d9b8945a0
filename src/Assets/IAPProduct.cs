/*
 * Holds inspector-set name, description and store code for one in-app product.
 */
using UnityEngine;

public class IAPproduct : MonoBehaviour {
    public string productName = "Some iap name here";
    public string productDescription = "Description of iap";
    public string productCode = "com.thesurvivegame.iap.someiapnamehere";

}
