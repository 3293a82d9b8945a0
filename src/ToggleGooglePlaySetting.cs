using UnityEngine;

// the player's setting for Google Play leaderboards, kept in PlayerPrefs; on unless turned off
public class ToggleGooglePlaySetting : MonoBehaviour
{
	private string settingName = "settings_googleplay";

	public void ToggleSetting()
	{
		// A missing key counts as enabled, so the first toggle stores 0.
		PlayerPrefs.SetInt(settingName, GetLeaderboardIsEnabled() ? 0 : 1);
	}

	public bool GetLeaderboardIsEnabled()
	{
		// Any stored value other than 0 means enabled.
		if (PlayerPrefs.HasKey(settingName) && PlayerPrefs.GetInt(settingName) == 0)
		{
			return false;
		}

		return true;
	}
}
