using UnityEngine;

// keeps ads apart: one may be shown once enough seconds have passed since the last, counted across scenes
public class AdsFrequencyHandler : MonoBehaviour
{
    public float secondsBetweenAds = 300f;

    private static float lastAdTime;

    public bool ShouldWeShowAdsYet(){
        // lastAdTime starts at 0, so the first ad waits until Time.time reaches secondsBetweenAds,
        // for example 300 seconds after startup.
        return Time.time - lastAdTime >= secondsBetweenAds;
    }

    public void ResetAdTimer(){
        lastAdTime = Time.time;
    }
}
