/*
 * On each enable, shows exactly one portrait: the male one when IsMale is true and the female one
 * otherwise, while hiding the other.
 */
using UnityEngine;

public class ShowPortrait : MonoBehaviour {
	public CurrentPlayerData currentPlayer;
	public GameObject malePortraitGO;
	public GameObject femalePortraitGO;

	void OnEnable () {
		if (currentPlayer.IsMale ()) {
			malePortraitGO.SetActive (true);
			femalePortraitGO.SetActive (false);
		} else {
			malePortraitGO.SetActive (false);
			femalePortraitGO.SetActive (true);
		}
	}
}
