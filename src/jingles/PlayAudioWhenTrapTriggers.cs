/*
 * Activates the success object when a TrapWasTriggered message arrives; it listens only while this
 * component is enabled.
 */
using UnityEngine;

public class PlayAudioWhenTrapTriggers : MonoBehaviour {

	public GameObject successGO;
	public AudioSource source;

	private void OnEnable(){
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);

	}
	private void OnDisable(){
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
	}
	private void OnTrapWasTriggered(){
		successGO.SetActive (true);
	}

}
