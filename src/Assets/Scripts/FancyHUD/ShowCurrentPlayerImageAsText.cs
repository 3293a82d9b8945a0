/*
 * Shows one of two labels for whether the current player profile uses the male image. It refreshes
 * on the "ChangedPlayer" and "ToggledPlayerPortrait" messages, at Start, and again every frame in
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCurrentPlayerImageAsText : MonoBehaviour
{
	
	public Text playerImageText;

	void OnEnable()
	{
		Messenger.AddListener("ChangedPlayer", UpdateSetting);
		Messenger.AddListener("ToggledPlayerPortrait", UpdateSetting);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("ChangedPlayer", UpdateSetting);
		Messenger.RemoveListener("ToggledPlayerPortrait", UpdateSetting);
	}

	void Start ()
	{
		UpdateSetting();
	}

	void UpdateSetting()
	{
		if (PlayerProfile.Instance.IsMaleImage())
		{
			playerImageText.text = "当前图像: 男性的";
		}
		else
		{
			playerImageText.text = "当前图像: 女性的";
		}
	}

	void Update () {
		UpdateSetting();
	}
}
