/*
 * Each frame shows used and maximum inventory space as "used / max" text and as the bar's fill
 * fraction. Enabling the object first forces a space update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowInventorySpaceBar : MonoBehaviour
{
    public InventorySpaceHandler inventorySpaceHandler;
    public Image bar;
   
    public Text usedMaxText;

    void OnEnable()
    {
        inventorySpaceHandler.UpdateInventorySpace();
    }

    void Update()
    {
        usedMaxText.text = inventorySpaceHandler.GetCurrentSpaceUsed().ToString() + " / " + inventorySpaceHandler.GetMaxCarrySpace().ToString();
        bar.fillAmount = inventorySpaceHandler.GetFillPercent();
    }
}
