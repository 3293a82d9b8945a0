/*
 * Every frame shows the enabled button only when leaderboards are enabled in the setting and a
 * user is authenticated; otherwise it shows the disabled one.
 */
using UnityEngine;

public class ShowWhenLeaderboardsInUse : MonoBehaviour {
	
	public ToggleGooglePlaySetting googlePlaySetting;
	public GooglePlayHandler googleplay;

	public GameObject enabledButtonGO;
	public GameObject disabledButtonGO;

	// Update is called once per frame
	void Update () {
	
		if( googlePlaySetting.GetLeaderboardIsEnabled() && googleplay.GetIsConnected() == true) {
			
			enabledButtonGO.SetActive(true);
			disabledButtonGO.SetActive(false);
		
		} else {
		
			enabledButtonGO.SetActive(false);
			disabledButtonGO.SetActive(true);
		}
		
	}
}
