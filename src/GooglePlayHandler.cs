/*
 * Wraps Unity's Social API on the Play Games platform, which Awake activates, and keeps an integer
 * connectionStatus mainly for display. Connect starts asynchronous authentication whose callback
 * sets the status. Update re-reads Social.localUser.authenticated every frame and moves the status
 * toward connected or logged out to match it. GetIsConnected and the user name and id getters
 * query Social directly rather than the stored status, so they can disagree with the status text
 * for a frame.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms; 
using GooglePlayGames;

using GooglePlayGames.BasicApi;

public class GooglePlayHandler : MonoBehaviour {
	
	const int GOOGLEPLAY_STATUS_NOT_INITIATED = -1;
	const int GOOGLEPLAY_STATUS_NOT_CONNECTED = 0;
	const int GOOGLEPLAY_STATUS_CONNECTING = 1;
	const int GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK = 2;
	const int GOOGLEPLAY_STATUS_FAILED_TO_CONNECT = 3;
	const int GOOGLEPLAY_STATUS_LOGGING_OUT = 4;
	const int GOOGLEPLAY_STATUS_LOGGED_OUT = 5;
	
	public ToggleGooglePlaySetting googlePlaySetting;
	
	/// <summary>
	/// Only Connect, Logout, Update and the authentication callback change this; the text, failed
	/// and OK getters read it.
	/// </summary>
	int connectionStatus = GOOGLEPLAY_STATUS_NOT_INITIATED;
	
	public string GetConnectionStatusText()
	{
		switch( connectionStatus)
		{
				
			
		
			case GOOGLEPLAY_STATUS_NOT_INITIATED: return "not initiated";
			case GOOGLEPLAY_STATUS_NOT_CONNECTED: return "not connected";
			case GOOGLEPLAY_STATUS_CONNECTING: return "connecting to google play";
			case GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK: return "connected OK";
			case GOOGLEPLAY_STATUS_FAILED_TO_CONNECT: return "failed to connect";
			case GOOGLEPLAY_STATUS_LOGGING_OUT: return "logging out";
			case GOOGLEPLAY_STATUS_LOGGED_OUT: return "logged out";
		}
		
		// Reached only if connectionStatus holds a value outside the seven constants.
		return "(none)";
	}
	
	public void Connect()
	{
		
		// When a user is already authenticated, no request is made and the status is just marked
		// connected.
		if( Social.localUser.authenticated == false) {
		
			connectionStatus = GOOGLEPLAY_STATUS_CONNECTING;
		
			// Loging in is asynchronic and needs callback method that notifies when connecting is finished
			Social.localUser.Authenticate((bool success) => {
			
				// The callback can run frames later; until then the status stays CONNECTING,
				// unless Update sees an authenticated user first and promotes it.
				if (success) {
				
					connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
					
					
				} else {
				
					connectionStatus = GOOGLEPLAY_STATUS_FAILED_TO_CONNECT;
				}
			
			});
			
		} else
		{
			//already connected
			connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
		}
	}
	
	public bool GetConnectionFailed()
	{
		if( connectionStatus == GOOGLEPLAY_STATUS_FAILED_TO_CONNECT)
		{
			return true;
		}
		
		return false;
	}
	
	public bool GetConnectionStatusOK()
	{
		if( connectionStatus == GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK)
		{
			return true;
		}
		
		return false;
	}
	
	public bool GetIsConnected() {
	
		if (Social.localUser.authenticated)
		{
			return true;
		} 
		
		return false;
	
	}
	
	public string GetConnectedUserName(){
	
		if (Social.localUser.authenticated)
		{
			return Social.localUser.userName;
		} 
		
		// Callers get these placeholder strings instead of empty values when nobody is signed in.
		return "noUsername";
	}
	
	public string GetConnectedUserId(){
	
		if (Social.localUser.authenticated)
		{
			return Social.localUser.id;
		} 
		
		return "noId";
	}
	
	
	void Update()
	{
		
		
		// Reconciles the stored status with the real sign-in state each frame, so a sign-in or
		// sign-out done elsewhere is picked up. For example, FAILED_TO_CONNECT becomes connected
		// if authentication later succeeds, and connected becomes LOGGED_OUT once the user is
		// gone.
		switch( connectionStatus) {
		
		
			case GOOGLEPLAY_STATUS_NOT_INITIATED:
			
				if (Social.localUser.authenticated)
				{
					connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
				} 
			
			break;
			
			case GOOGLEPLAY_STATUS_NOT_CONNECTED:
			
				if (Social.localUser.authenticated)
				{
					connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
				} 
			
			break;
			
			case GOOGLEPLAY_STATUS_CONNECTING:
			
				if (Social.localUser.authenticated)
				{
					connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
				} 
			
			break;
			
			case GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK:
			
				if (Social.localUser.authenticated == false)
				{
					connectionStatus = GOOGLEPLAY_STATUS_LOGGED_OUT;
				} 
			
			break;
			
			case GOOGLEPLAY_STATUS_FAILED_TO_CONNECT:
			
				// CHECKING IF USER IS AUTHENTICATED AFTER ALL
			
				if (Social.localUser.authenticated)
				{
				
					connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
					
					
				}
			
			break;
			
			case GOOGLEPLAY_STATUS_LOGGING_OUT:
			
				// While in LOGGING_OUT, Logout runs again each frame until Social no longer
				// reports an authenticated user, at which point the status settles on LOGGED_OUT.
				Logout();
			
			break;
			
			case GOOGLEPLAY_STATUS_LOGGED_OUT:
			
				if (Social.localUser.authenticated)
				{
				
					connectionStatus = GOOGLEPLAY_STATUS_CONNECTED_AND_AUTHENTICATION_OK;
					
					
				}
			
			break;
		
		
		}
		
	
	}
	
	public void Logout()
	{
		// Set first so that an unauthenticated user goes straight to LOGGED_OUT; only an
		// authenticated one passes through LOGGING_OUT.
		connectionStatus = GOOGLEPLAY_STATUS_LOGGED_OUT;
		
		// The cast below relies on Awake having made Play Games the active Social platform.
		if( Social.localUser.authenticated == true) {
		
			connectionStatus = GOOGLEPLAY_STATUS_LOGGING_OUT;
		

			((PlayGamesPlatform) Social.Active).SignOut();
					
		} 
	}
	
	void Awake()
	{
	
		// Runs before any Start, so the Social calls in this class go through Play Games.
		PlayGamesPlatform.Activate();
		
	}
	
	public void ShowAchievements()
	{
		// Opening either UI without a signed-in user only logs a message.
		if (Social.localUser.authenticated)
		{
				Social.ShowAchievementsUI();
		} else
		{
			Debug.Log("not authenticated");
		}
	}
	
	public void ShowLeaderBoards()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		} else
		{
			Debug.Log("not authenticated");
		}
		
		
		
	}
	
}
