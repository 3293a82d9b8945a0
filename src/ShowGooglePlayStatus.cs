using UnityEngine;

using UnityEngine.UI;

public class ShowGooglePlayStatus : MonoBehaviour {
	
	public GooglePlayHandler googleplay;
	
	public Text googleplayStatus;
	
	public string prefix = "ONLINE STATUS: ";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rewritten every frame, so the label follows status changes without any callback.
		googleplayStatus.text = prefix + googleplay.GetConnectionStatusText();
		
	}
}
