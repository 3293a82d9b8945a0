/*
 * Routes startup either to player selection or to the main menu, depending on whether
 * CurrentPlayerData (on the same GameObject) knows a current player. An online player who is not
 * yet connected hands off to the Google Play connection flow instead of proceeding.
 * ProceedToMainMenu reloads the player data, refreshes the continue button only when that load
 * succeeds, fills the portrait, rating and name, and swaps the screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitializeCurrentPlayer : MonoBehaviour {
	public DebugHandler debug;
	private CurrentPlayerData currentPlayerData;
	public ConnectToGooglePlay connectToGoogleplay;
	public GameObject playerSelectionScreen;
	public GameObject mainmenuScreen;
	public GameObject femalePortrait;
	public GameObject malePortrait;
	public Text survivalRating;
	public Text playername;
	public GooglePlayHandler googleplay;
	public ShowContinueButton showContinueButton;

	// Use this for initialization
	void Start () {
		
		currentPlayerData = this.gameObject.GetComponent<CurrentPlayerData> ();
	
	}

	/// <summary>
	/// Goes straight to the main menu with no connection check of its own.
	/// </summary>
	public void CheckCurrentOnlinePlayer(){
		this.ProceedToMainMenu ();
	}
	
	public void CheckCurrentPlayer () {

		// Fetched again here in case this runs before Start has cached the component.
		if (currentPlayerData == null) {
			currentPlayerData = this.gameObject.GetComponent<CurrentPlayerData> ();		
		}

		if (currentPlayerData.CurrentPlayerExists ()) {
			debug.ShowMessage ("let's load data for current player id:" + currentPlayerData.GetCurrentPlayerId());
			currentPlayerData.LoadCurrentPlayerData ();	

			if (currentPlayerData.GetIsOnlinePlayer()) {
				
				if(googleplay.GetConnectionStatusOK()){
					debug.ShowMessage ("...is ONLINE player, already connected");
				} else {
					debug.ShowMessage ("...connect ONLINE player");
					connectToGoogleplay.StartToConnect ();
					// Returning here leaves both screens unchanged until something else proceeds
					// to the menu.
					return;
				}
				
			} else {

				debug.ShowMessage ("*** OFFLINE player ***");

			}

			this.ProceedToMainMenu();

		} else {
			debug.ShowMessage ("current player does NOT exist");
			playerSelectionScreen.SetActive (true);
		}
	}

	private void UpdatePortrait(){

		if (currentPlayerData.IsMale ()) {
			malePortrait.SetActive(true);
			femalePortrait.SetActive(false);
		} else {
			malePortrait.SetActive(false);
			femalePortrait.SetActive(true);
		}

	}

	private void UpdateRating(){
		// The displayed rating is the completed-challenge count.
		survivalRating.text = currentPlayerData.GetChallengesCompleted().ToString();

	}

	private void UpdatePlayerName(){
		playername.text = currentPlayerData.GetPlayerName();
	}

	private void UpdateCurrentPlayerStats(){

		this.UpdatePortrait ();
		this.UpdateRating ();
		this.UpdatePlayerName ();

	}

	public void ProceedToMainMenu(){
		
		// This loads the data a second time after CheckCurrentPlayer's load; the stats below are
		// updated whether or not it succeeds.
		if (currentPlayerData.LoadCurrentPlayerData ()) {
			

			debug.ShowMessage ("...LoadCurrentPlayerData went OK");
			
			// update the text on the continue button for the current player
			showContinueButton.UpdateButton();
			
		} else {
			debug.ShowMessage ("... LoadCurrentPlayerData failed");
		}
		
		this.UpdateCurrentPlayerStats ();
		
		playerSelectionScreen.SetActive (false);
		mainmenuScreen.SetActive (true);

		debug.ShowMessage ("*** completed proceeding to main menu ***");
	}

}
