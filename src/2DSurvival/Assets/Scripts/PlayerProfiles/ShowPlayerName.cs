/*
 * Keeps a Text label showing the current player's name in upper case. It refreshes at Start and
 * whenever a name, player or portrait change is broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPlayerName : MonoBehaviour {

	public Text playerName;

	void OnEnable() {
		Messenger.AddListener("ChangedPlayerName", OnChangedPlayerName);
		Messenger.AddListener("ChangedPlayer", OnChangedPlayer);
		Messenger.AddListener("ToggledPlayerPortrait", OnToggledOnlinePlayerPortrait);
    }
    
    void OnDisable() {
        Messenger.RemoveListener("ChangedPlayerName", OnChangedPlayerName);
        Messenger.RemoveListener("ChangedPlayer", OnChangedPlayer);
        Messenger.RemoveListener("ToggledPlayerPortrait", OnToggledOnlinePlayerPortrait);
    }

	void OnChangedPlayerName(){
		UpdateName();
	}

	void OnToggledOnlinePlayerPortrait(){
		UpdateName();
	}

	void OnChangedPlayer(){
		UpdateName();
	}

	void Start () {
		UpdateName();
	}

	/// <summary>
	/// Falls back to the literal PLAYER when no profile instance exists. The listeners added in
	/// OnEnable are removed in OnDisable, so a disabled label stops refreshing.
	/// </summary>
	void UpdateName(){
		if (PlayerProfile.Instance != null){
			playerName.text = PlayerProfile.Instance.GetPlayerName().ToUpper();
		} else {
			playerName.text = "PLAYER";
		}
	}
}
