/*
 * Initializes Unity Ads with gameId when InitializeAds is called.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class UnityAdsInitializer : MonoBehaviour
{
    public string gameId = "1234567";

    public void InitializeAds(){
        Advertisement.Initialize(gameId);
    }
}
