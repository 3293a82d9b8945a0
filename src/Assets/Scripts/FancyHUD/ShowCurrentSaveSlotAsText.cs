/*
 * Writes the current save slot's id and player name into a text field at Start and whenever a
 * "ChangedPlayer" message arrives while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCurrentSaveSlotAsText : MonoBehaviour
{
    public Text saveSlotInfoText;
	
	void OnEnable()
	{
		Messenger.AddListener("ChangedPlayer", UpdateSetting);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("ChangedPlayer", UpdateSetting);
	}
	
	// Use this for initialization
	void Start ()
	{
		UpdateSetting();
	}

	void UpdateSetting()
	{
	    saveSlotInfoText.text = "当前保存槽 " + PlayerProfile.Instance.GetPlayerId() + " (" + PlayerProfile.Instance.GetPlayerName() + ")";	    
	}
}
