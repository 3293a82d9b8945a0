/*
 * Flips a vibration preference stored in PlayerPrefs under "settings_vibrate" each time a
 * ToggledVibrateSettings message arrives while enabled.
 */
using UnityEngine;

public class ShowVibrateSettings : MonoBehaviour {

	void OnEnable()
    {
        Messenger.AddListener("ToggledVibrateSettings", OnToggledVibrateSettings);
    }
	void OnDisable ()
    {
        Messenger.RemoveListener("ToggledVibrateSettings", OnToggledVibrateSettings);
    }

    void OnToggledVibrateSettings()
    {
        if (HasVibrateSettingTurnedOn())
        {
            SetVibrateSettings(0);
        }
        else {
            SetVibrateSettings(1);
        }
    }

    void SetVibrateSettings(int value)
    {
        PlayerPrefs.SetInt("settings_vibrate", value);
    }

    public bool HasVibrateSettingTurnedOn()
    {
        // Vibration counts as on unless the key exists and holds 0, so with no key yet stored it
        // reports on, and the first toggle writes 0.
        if(PlayerPrefs.HasKey("settings_vibrate") && PlayerPrefs.GetInt("settings_vibrate") == 0)
        {
            return false;
        }

        return true;
    }

	void Start () {
	
	}
}
