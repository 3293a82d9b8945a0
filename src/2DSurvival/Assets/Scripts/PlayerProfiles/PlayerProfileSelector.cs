/*
 * Button handlers that switch the main-menu profile to slot 1, 2 or 3. Each one expects
 * PlayerProfile.Instance to exist.
 */
using UnityEngine;

public class PlayerProfileSelector : MonoBehaviour {

	public void SelectPlayer1(){
		PlayerProfile.Instance.ChangePlayerInMainMenu(1);
	}

	public void SelectPlayer2(){
		PlayerProfile.Instance.ChangePlayerInMainMenu(2);
	}

	public void SelectPlayer3(){
		PlayerProfile.Instance.ChangePlayerInMainMenu(3);
	}
}
