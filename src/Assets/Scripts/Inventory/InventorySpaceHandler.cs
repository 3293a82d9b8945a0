/*
 * Tracks how full the inventory is against a carry limit and tells the travel screen whether the
 * player may travel. On an "AfterInventoryActionCompleted" or "InventoryRefreshCompleted" message
 * it refreshes the inventory items, then compares used space with the maximum.
 */
using UnityEngine;

public class InventorySpaceHandler : MonoBehaviour
{
   
    public IsCarryingTooMuch isCarryingTooMuchToTravelHandler; 
   
    public int currentSpaceUsed;
    public int maximumInventorySpace;

    public InventoryTabHandler allInventory;

    public int initialAllowedCarrySpace = 6;

    void OnEnable()
    {
        Messenger.AddListener("AfterInventoryActionCompleted", OnAfterInventoryActionCompleted);
        Messenger.AddListener("InventoryRefreshCompleted", OnInventoryRefreshCompleted);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("AfterInventoryActionCompleted", OnAfterInventoryActionCompleted);
        Messenger.RemoveListener("InventoryRefreshCompleted", OnInventoryRefreshCompleted);
    }

    private void OnInventoryRefreshCompleted()
    {
        UpdateInventorySpace();
    }

    void OnAfterInventoryActionCompleted()
    {
        UpdateInventorySpace();
    }

    /// <summary>
    /// Both modifiers return 0 here, so they add nothing to the carry limit.
    /// </summary>
    public int GetCaloriesModifier()
    {
        return 0;
    }

    public int GetStaminaModifier()
    {
        return 0;
    }

    public int GetCurrentSpaceUsed()
    {
        return allInventory.GetTotalInventorySpaceTaken();
    }

    public float GetFillPercent()
    {
        // Both values are ints, so rounding only turns them into floats before the division. With
        // 4 used of 8, the result is 0.5. A limit of 0 gives Infinity or NaN rather than an
        // exception, because this is float division.
        return Mathf.Round(GetCurrentSpaceUsed()) / Mathf.Round(GetMaxCarrySpace());
    }

    public int GetMaxCarrySpace()
    {
        // With the default base allowance of 6 and 3 extra space from items, the limit is 9.
        return allInventory.GetTotalIncreaseCarrySpace() + initialAllowedCarrySpace + GetCaloriesModifier() + GetStaminaModifier();
    }
    
    public void UpdateInventorySpace()
    {
        // Items are refreshed first so that the size check below sees the current contents.
        allInventory.UpdateInventoryItems();

        if (IsCarryingTooMuch())
        {
            isCarryingTooMuchToTravelHandler.TravelScreenIsCarryingTooMuch();
        }
        else
        {
            isCarryingTooMuchToTravelHandler.TravelScreenIsOkayToTravel();            
        }
    }

    public bool IsCarryingTooMuch()
    {
        // Used space exactly equal to the limit still allows travel; only going over the limit
        // blocks it.
        if (GetCurrentSpaceUsed() > GetMaxCarrySpace())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
