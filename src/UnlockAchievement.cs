/*
 * Listens for a configurable Messenger event while enabled. If a user is authenticated, it reports
 * full progress for the configured achievement id through Social.ReportProgress. TestUnlocking
 * runs the same path by hand.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms; 

public class UnlockAchievement : MonoBehaviour {
	
	public GooglePlayHandler googleplay;
	
	public string achievementIdInGooglePlay = "YOUR_ACHIEVEMENT_ID";
	public bool isIncrementalAchievement;
	
	public string unlockEventToListen = "AchievementWonGameOnNormalDifficulty";
	
	// Use this for initialization
	void Start () {
	
		if( googleplay == null) {
		
			Debug.LogError("google play is null:"+this.gameObject.name);
			
		}
	}
	
	void OnEnable()
	{
		Messenger.AddListener(unlockEventToListen, OnAchievementUnlocked);
		
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener(unlockEventToListen, OnAchievementUnlocked);
	}
	
	public void TestUnlocking() {
	
		OnAchievementUnlocked();
		
		Debug.Log("testing achievement unlocking");
		
	}
	
	void OnAchievementUnlocked()
	{
		
		if( googleplay.GetIsConnected() == false)
		{
			return;
		}
		
		// A progress of 100 marks the achievement as complete; the callback's success flag is not
		// acted on.
		float progress = 100f;
		
		Social.ReportProgress(achievementIdInGooglePlay, progress, (bool success) => {
						
			// handle success or failure
		});	

		
	}
	
	
}
