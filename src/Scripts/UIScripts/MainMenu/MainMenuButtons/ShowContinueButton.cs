using UnityEngine;
using UnityEngine.UI;

public class ShowContinueButton: MonoBehaviour {

	public GameObject continueButton;
	public GameObject continueButtonDisabled;
	public Text savegameinfotext;

	public GameStateHandler gamestate;

	/// <summary>
	/// Each branch leaves exactly one of the two buttons active. The info text changes only when a
	/// save is found; otherwise it keeps its previous value.
	/// </summary>
	public void UpdateButton(){

		if (!gamestate.LoadContinueInfo ()) {
			//if no scene manager saved, no save is available
			continueButton.SetActive (false);
			continueButtonDisabled.SetActive (true);
		} else {
			//saved scene manager exists, we have data to play with			
			string info= gamestate.GetContinueInfo();
			if(!gamestate.GetCanContinue()){
				//There's a save, but you already completed the game. Don't start your game in the middle.
				continueButton.SetActive(false);
				continueButtonDisabled.SetActive(true);
				savegameinfotext.text=info;
			}else{
				//There's a save, and you haven't completed the game yet.
				continueButton.SetActive(true);
				continueButtonDisabled.SetActive(false);
				savegameinfotext.text=info;
			}
		}
	}

}
