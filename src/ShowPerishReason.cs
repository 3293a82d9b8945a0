/*
 * Every frame, activates showGO once the game-over reason equals gameoverstateValue; nothing here
 * ever deactivates it.
 */
using UnityEngine;

public class ShowPerishReason : MonoBehaviour {

	public GameStateHandler gamestate;

	public int gameoverstateValue;

	public GameObject showGO;

	void Update () {
		if (gamestate.GetGameOverReason () == gameoverstateValue) {
			//we have death
			showGO.SetActive(true);
		}
	}

}
