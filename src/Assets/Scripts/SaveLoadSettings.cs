/*
 * Keeps app settings as JSON in settings.dat under the persistent data path. Start writes a
 * default file when none exists and then reads it into settingsSavePacket. A file that fails to
 * parse is replaced with defaults.
 */
using System.IO;
using UnityEngine;

public class SaveLoadSettings : MonoBehaviour {

    SettingsSavePacket settingsSavePacket; 

	// Use this for initialization
	void Start () {
        CreateDefaultSettingsFile();
        LoadSettings();
	}
	
    private void CreateDefaultSettingsFile() {
        string settingsfilepath = Application.persistentDataPath + "/settings.dat";

        // An existing file is never overwritten here, which is why LoadSettings deletes a bad file
        // before calling this.
        if (File.Exists(settingsfilepath)) {
            Debug.Log("file is already created, let's not create it again. file path: "+settingsfilepath);
            return;
        }

        settingsSavePacket = new SettingsSavePacket();
        settingsSavePacket.vibrate = 1;
        settingsSavePacket.framerate = 0;
        settingsSavePacket.sounds = 1;
        settingsSavePacket.googleplay = 1;
        settingsSavePacket.showDebugInfo = 0; // 0 by default

        File.WriteAllText(settingsfilepath, JsonUtility.ToJson(settingsSavePacket));
    }

    private void LoadSettings() {
        string savegamepath = Application.persistentDataPath + "/settings.dat";

        if (File.Exists(savegamepath)) {
            // If JsonUtility throws ArgumentException on the text, the file is deleted and
            // rewritten. settingsSavePacket then holds the defaults set in
            // CreateDefaultSettingsFile.
            try {
                settingsSavePacket = JsonUtility.FromJson<SettingsSavePacket>(File.ReadAllText(savegamepath));
            } catch (System.ArgumentException) {
                File.Delete(savegamepath);
                CreateDefaultSettingsFile();
            }
        } else {
            CreateDefaultSettingsFile();
        }
    }

    private void SaveSettingsToFile() {
        string savegamepath = Application.persistentDataPath + "/settings.dat";

        if (settingsSavePacket == null) {
            settingsSavePacket = new SettingsSavePacket();
        }

        settingsSavePacket.vibrate = 1;
        settingsSavePacket.framerate = 0;
        settingsSavePacket.sounds = 1;
        settingsSavePacket.googleplay = 1;
        settingsSavePacket.showDebugInfo = 0; 

        File.WriteAllText(savegamepath, JsonUtility.ToJson(settingsSavePacket));
    }

}

/// <summary>
/// Serializable so JsonUtility can write it. Field names are the JSON keys, and keys missing from a
/// file leave the int at 0.
/// </summary>
[System.Serializable]
public class SettingsSavePacket {
    public int vibrate;
    public int framerate;
    public int sounds;
    public int googleplay;
    public int showDebugInfo;
}
