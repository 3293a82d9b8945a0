/*
 * Subscribes to a configurable Messenger event while enabled; its handler returns early when
 * leaderboards are disabled in the Google Play setting and takes no further action otherwise.
 */
using UnityEngine;

public class PostOnlineScore : MonoBehaviour {
	
	public ScenarioScore scenarioScore;
	public GameDifficulty difficulty;
	public ToggleGooglePlaySetting googlePlaySetting;
	public string leaderboardIdInGooglePlay = "YOUR_LEADERBOARD_ID";
	
	public string gameEventToListen = "AchievementWonGameOnNormalDifficulty";
	
	
	void OnEnable()
	{
		Messenger.AddListener(gameEventToListen, OnGameEventToListenHappened);
		
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener(gameEventToListen, OnGameEventToListenHappened);
	}
	
	void OnGameEventToListenHappened()
	{
		
		if( googlePlaySetting.GetLeaderboardIsEnabled() == false)
		{
			return;
		}
		
	
	}
	
	
   }
