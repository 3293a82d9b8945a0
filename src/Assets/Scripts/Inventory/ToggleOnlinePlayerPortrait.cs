/*
 * Stores a male or female portrait choice as an int in PlayerPrefs and mirrors it in a text label.
 * ToggleSetting flips the stored value and then refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleOnlinePlayerPortrait : MonoBehaviour
{
    public Text settingText;
    private string settingName = "online_player_portrait_male";

    public string settingEnabledText = "MALE";
    public string settingDisabledText = "FEMALE";

    public void ToggleSetting()
    {
        if (HasSettingTurnedOn())
        {
            SetSettings(0);
        }
        else
        {
            SetSettings(1);
        }

        UpdateUI();

        Debug.Log("toggling setting, it is now: " + PlayerPrefs.GetInt(settingName));
    }

    private void UpdateUI()
    {
        // Without a text field the label update is skipped, but the stored setting has already
        // changed.
        if (settingText == null)
        {
            return;
        }

        if (HasSettingTurnedOn())
        {
            settingText.text = settingEnabledText;
        }
        else
        {
            settingText.text = settingDisabledText;
        }
    }


    private void SetSettings(int value)
    {
        PlayerPrefs.SetInt(settingName, value);
    }

    public bool HasSettingTurnedOn()
    {
        // A missing key counts as on, so a fresh install shows the enabled text. Only a stored 0
        // turns the setting off, and any other value counts as on.
        if (PlayerPrefs.HasKey(settingName) && PlayerPrefs.GetInt(settingName) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // Use this for initialization
    void Start()
    {
        UpdateUI();
    }
}
