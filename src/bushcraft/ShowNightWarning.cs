/*
 * Each frame, activates the night warning once game time reports night.
 */
using UnityEngine;

public class ShowNightWarning : MonoBehaviour {

	public GameTimeTicks gametime;
	public GameObject nightwarningGO;

	void Update () {


		//are we at night?
		if(gametime.IsNight ()){
			nightwarningGO.SetActive (true);
		}

	}

}
