/*
 * Runs one sign-in attempt as a small state machine polled in Update. StartToConnect sets state 1,
 * and the next frame calls the handler's Connect and moves to 2. State 2 waits until the handler
 * reports a failed attempt (4) or an authenticated user (3). Success shows the success object and
 * notifies the player data and the initializer, while failure falls back to CancelConnect. Every
 * path ends in 0, which Update ignores.
 */
using UnityEngine;

public class ConnectToGooglePlay : MonoBehaviour {
	
	public int state = 0;
	public DebugHandler debug;
	public GooglePlayHandler googleplayHandler;
	public CurrentPlayerData currentplayer;
	public InitializeCurrentPlayer initializer;
	
	public GameObject showWhenConnectingGO;
	public GameObject showWhenCancelingConnectingGO;
	public GameObject showWhenConnectingSuccessGO;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	public void Disconnect()
	{
		googleplayHandler.Logout();
	}
	
	public void StartToConnect () {

		showWhenConnectingGO.SetActive(true);
		showWhenCancelingConnectingGO.SetActive(false);
		showWhenConnectingSuccessGO.SetActive(false);
		state = 1;
		
		debug.ShowMessage( "start to connect" );
		
	}
	
	public void CancelConnect () {
				showWhenConnectingGO.SetActive(false);
		showWhenCancelingConnectingGO.SetActive(true);
		showWhenConnectingSuccessGO.SetActive(false);
		state = 0;
		
		debug.ShowMessage( "cancel connect" );
		
	}
	
	private void ConnectedOK()
	{
		
		debug.ShowMessage( "connected OK" );
		showWhenConnectingGO.SetActive(false);
		showWhenCancelingConnectingGO.SetActive(false);
		showWhenConnectingSuccessGO.SetActive(true);
		currentplayer.CompletedLoggingInOnlinePlayer();
		
		
		initializer.CheckCurrentOnlinePlayer();
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if( state == 0) {
		
			return;
		}
	
		if( state == 1) {
		
			googleplayHandler.Connect();
		
			state = 2;
		
		}
		
		// The ifs run in sequence, so a result seen here is handled in this same frame; if both
		// checks hold, the authenticated check wins because it assigns 3 last.
		if( state == 2) {
		
			if( googleplayHandler.GetConnectionFailed() ) {
				state = 4;
			}
			
			if( googleplayHandler.GetIsConnected() ) {
		
				state = 3;
				
			}
		
		}
		
		if( state == 3) {
		
			
			
			ConnectedOK();
			
			state = 0;
		
		}
		
		if( state == 4) { //failed
		
			Debug.LogWarning("failed to connect");
			
			CancelConnect();
			
			state = 0;
		
		}
	
	}
	
	

}
