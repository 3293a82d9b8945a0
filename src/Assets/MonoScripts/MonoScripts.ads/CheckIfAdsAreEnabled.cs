/*
 * Calls AdsHandler.CheckIfAdsAreEnabled every time this GameObject becomes enabled, refreshing the
 * buttons.
 */
using UnityEngine;

public class CheckIfAdsAreEnabled : MonoBehaviour
{
    public AdsHandler adsHandler;

    private void OnEnable()
    {
        adsHandler.CheckIfAdsAreEnabled();
    }
}
