/*
 * When a trap triggers, shows an object and vibrates, listening for messages only while enabled.
 */
using UnityEngine;

public class TrapTriggeredHandler : MonoBehaviour {

	public ToggleVibrateSettings vibrateHandler;

	public GameObject showGO;

	private void OnEnable(){
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
		Messenger.AddListener("StartedWalking", OnStartedWalking);
	}
	private void OnDisable(){
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
	}

	/// <summary>
	/// The object stays visible until the next StartedWalking message hides it.
	/// </summary>
	private void OnTrapWasTriggered(){
		showGO.SetActive (true);
		vibrateHandler.DoVibrate ();
	}
	private void OnStartedWalking(){
		showGO.SetActive (false);
	}
}
