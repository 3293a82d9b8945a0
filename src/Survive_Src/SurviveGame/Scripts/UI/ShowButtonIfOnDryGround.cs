/*
 * Shows or hides a GameObject by whether the current location has dry ground, rechecked on each
 * location-populated broadcast while this component is enabled.
 */
using UnityEngine;

public class ShowButtonIfOnDryGround : MonoBehaviour
{
    public GameObject go;
    public MoveToLocationHandler locationHandler;

    void OnEnable()
    {
        Messenger.AddListener("CompletedPopulatingCurrentLocation", OnCompletedPopulatingCurrentLocation);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("CompletedPopulatingCurrentLocation", OnCompletedPopulatingCurrentLocation);
    }

    void OnCompletedPopulatingCurrentLocation()
    {
        go.SetActive(locationHandler.GetCurrentLocationHasDryGround());
        return;
    }

}
