/*
 * Shows or hides a GameObject by whether the current location has wood, rechecked and logged on
 * each location-populated broadcast while enabled.
 */
using UnityEngine;

public class ShowGetWoodAction : MonoBehaviour
{
    public GameObject go;
    public MoveToLocationHandler locationHandler;

    void OnEnable()
    {
        Messenger.AddListener("CompletedPopulatingCurrentLocation", OnCompletedPopulatingCurrentLocation);
    }

    /// <summary>
    /// Pairs with OnEnable so that the listener is removed whenever the component goes inactive.
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener("CompletedPopulatingCurrentLocation", OnCompletedPopulatingCurrentLocation);
    }

    void OnCompletedPopulatingCurrentLocation()
    {
        Debug.Log("get wood - hiding/showing '" + go.name + "' to: " + locationHandler.GetCurrentLocationHasWood());
        go.SetActive(locationHandler.GetCurrentLocationHasWood());
    }

}
