/*
 * Shows the loading screen, broadcasts LoadingNextScene, then loads the survival scene after half
 * a second, sometimes after a video ad. Both public methods run the same steps. If the ad timer
 * says not yet, or the continueGameVideo placement isn't ready, the delayed load starts at once.
 * Otherwise the timer is reset and the ad is shown, and its callback starts the load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
			
public class LoadSurvivalScene : MonoBehaviour 
{
	public GameObject loadingScreen;
	public AdsFrequencyHandler ads;
	
	public void ContinueGoToSurvivalScene()
	{
		loadingScreen.SetActive(true);
		Messenger.Broadcast("LoadingNextScene");
		
		if(!ads.ShouldWeShowAdsYet())
		{
			StartCoroutine(GoToSceneDelayed());
			return;
		}
		
		if(Advertisement.IsReady("continueGameVideo"))
		{
			ads.ResetAdTimer();
			
			ShowOptions shownads = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("continueGameVideo", shownads);
		}
		else
		{
			StartCoroutine(GoToSceneDelayed());
		}		
	}
	
	public void NewGameGoToSurvivalScene()
	{
		loadingScreen.SetActive(true);
		Messenger.Broadcast("LoadingNextScene");
		
		if(!ads.ShouldWeShowAdsYet())
		{
			StartCoroutine(GoToSceneDelayed());
			return;
		}
		
		if(Advertisement.IsReady("continueGameVideo"))
		{
			ads.ResetAdTimer();
			
			ShowOptions shownads = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("continueGameVideo", shownads);
		}
		else
		{
			StartCoroutine(GoToSceneDelayed());
		}
	}
	
	/// <summary>
	/// Every ShowResult, whether finished, skipped or failed, leads to the same scene load.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		StartCoroutine(GoToSceneDelayed());
	}
	
	IEnumerator GoToSceneDelayed()
	{
		// The wait gives the just-activated loading screen frames to draw before the synchronous
		// LoadScene call.
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("survival");
	}
}
