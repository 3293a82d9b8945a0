/*
 * Toggles the fishing actions container from the current location's fishing flag, but only when
 * UpdateFishingActionsUI is called.
 */
using UnityEngine;

public class ShowFishingActions : MonoBehaviour
{

    public GameObject fishingActionsContainer;
    public MoveToLocationHandler locationHandler;
    
    public void UpdateFishingActionsUI()
    {
        fishingActionsContainer.SetActive(locationHandler.currentLocation.GetCanFishInThisLocation());
    }

}
