using UnityEngine;

public class PlayerProfileMainMenuSaveHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// save profile every time you load the mainmenu
		if (PlayerProfile.Instance != null){
			PlayerProfile.Instance.SaveCurrentPlayerProfile();

			if (AchievementHandler.Instance != null){
				AchievementHandler.Instance.SaveCurrentPlayerAchievements();
			}
		}
	}
}
