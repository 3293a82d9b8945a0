/*
 * Every frame toggles between two button objects by whether Social reports an authenticated user,
 * not by the handler's stored status.
 */
using UnityEngine;

public class ShowWhenLoggedInToGooglePlay : MonoBehaviour {

	public GameObject enabledButtonGO;
	public GameObject disabledButtonGO;
	public GooglePlayHandler googleplay;
	
	// Update is called once per frame
	void Update () {
	
		if( googleplay.GetIsConnected() == true) {
			
			enabledButtonGO.SetActive(true);
			disabledButtonGO.SetActive(false);
		
		} else {
		
			enabledButtonGO.SetActive(false);
			disabledButtonGO.SetActive(true);
		}
		
	}
}
