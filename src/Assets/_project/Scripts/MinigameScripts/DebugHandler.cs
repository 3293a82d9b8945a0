/*
 * Keeps an on-screen log with the newest message on top. Each entry is prefixed by the last
 * frame's duration in milliseconds rather than a timestamp.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugHandler : MonoBehaviour {
	public Text textUI;
	public GameObject container;

	public void Log(string msg){
		ShowMessage (msg);
	}

	public void Clear(){
		string msg = "------ cleared debug ------";
		// Replaces the whole log text instead of prepending to it.
		this.textUI.text = (Time.deltaTime * 1000) + ": " + msg + " \n";
	}

	public void ShowMessage(string msg){

		// The opened marker is added only when the panel was hidden before this call.
		if (!container.activeInHierarchy) {
			this.textUI.text = "-------- opened debug -------- \n" + this.textUI.text;
		}
		this.container.SetActive (true);
		this.textUI.text = (Time.deltaTime * 1000) + ": " + msg + " \n" + this.textUI.text;
	}
}
