using UnityEngine;
using UnityEngine.UI;

// the settings screen's vibrate button, and the vibration of the game's hard moments while the setting is on
public class ToggleVibrateSettings : MonoBehaviour {

	public ShowVibrateSettings vibrateSettings;
	public Text settingText;

	public string settingEnabledText = "VIBRATE: ON";
	public string settingDisabledText = "VIBRATE: OFF";

	public void ToggleSetting()
	{
		Messenger.Broadcast("ToggledVibrateSettings");
	}

	public void DoVibrate()
	{
		if (vibrateSettings.HasVibrateSettingTurnedOn())
		{
			Handheld.Vibrate();
		}
	}

	void Update () {
		if (settingText == null)
		{
			return;
		}

		if (vibrateSettings.HasVibrateSettingTurnedOn())
		{
			settingText.text = settingEnabledText;
		}
		else
		{
			settingText.text = settingDisabledText;
		}
	}
}
