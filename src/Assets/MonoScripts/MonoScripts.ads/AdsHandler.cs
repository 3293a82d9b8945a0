/*
 * Controls interstitial and rewarded video ads and the starting gear button panel that depends on
 * them. Every show path first asks AdsFrequencyHandler whether enough time has passed, and
 * restarts its timer once an ad is shown, so all ads share one cooldown. ShowAd shows at most one
 * interstitial per component instance through hasShownAd. The rewarded path re-enables the
 * starting gear buttons when the ad is on cooldown, not ready, finished or failed, so only a skip
 * leaves them untouched.
 */
using UnityEngine.Advertisements;
using UnityEngine;

public class AdsHandler : MonoBehaviour
{
    public GameObject startingGearButtonsGO;
    public GameObject watchAdsButtonGO;
    public AdsFrequencyHandler adsFrequencyHandler;

    private bool hasShownAd = false;

    private void Start(){
        
    }

    public void CheckIfAdsAreEnabled(){
        startingGearButtonsGO.SetActive(true);
        // Shows the gear buttons and hides the watch-ad button whether or not an ad could play.
        watchAdsButtonGO.SetActive(false);
    }

    private bool HasAdsEnabled(){
        return true;
    }

    public void ShowAd(){
        if(hasShownAd){
            return;
        }

        if(!adsFrequencyHandler.ShouldWeShowAdsYet()) {
            return;
        }

        if(!HasAdsEnabled()){
            return;
        }

        // hasShownAd is set only when Show is actually called, so a call while the ad is not ready
        // can still succeed on a later call.
        if(Advertisement.IsReady()){
            adsFrequencyHandler.ResetAdTimer();
            Advertisement.Show();
            hasShownAd = true;
        }
    }

    public void PlayRewardedVideoAd(){
        if(HasAdsEnabled()){
            ShowRewardedAd();
        } else {
            startingGearButtonsGO.SetActive(true);
        }
    }

    public void ShowRewardedAd(){
        if(!adsFrequencyHandler.ShouldWeShowAdsYet()) {
            startingGearButtonsGO.SetActive(true);
            return;
        }
        
        if(Advertisement.IsReady("startingGearSelection")){
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("startingGearSelection", options);
			// The timer restarts as soon as the ad starts, and again in HandleShowResult if the
			// video finishes.
			adsFrequencyHandler.ResetAdTimer();
        } else {
            startingGearButtonsGO.SetActive(true);
        }
    }

    private void HandleShowResult(ShowResult result){
        switch (result){
            case ShowResult.Finished:
                startingGearButtonsGO.SetActive(true);
				adsFrequencyHandler.ResetAdTimer();
                break;
            case ShowResult.Skipped:
                // A skipped rewarded ad leaves the gear buttons in whatever state they already
                // had.
                break;
            case ShowResult.Failed:
                startingGearButtonsGO.SetActive(true);
				break;
        }
    }
}
