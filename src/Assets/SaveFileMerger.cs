/*
 * Moves legacy per-player save files to slot-based names, once. Three sources are mapped: local_1
 * to p1, local_2 to p2, and the single online player, if one is found, to p3. The work is skipped
 * when a PlayerPrefs marker exists or any p1/p2/p3 profile file already exists. The marker is set
 * after a merge or after finding such a file.
 */
using System.IO;
using UnityEngine;

public class SaveFileMerger : MonoBehaviour {
    const string PLAYER_PREFS_LEGACY_FILE_MERGE_STATE = "merge_state";

    /// <summary>
    /// Existing profile files are treated as proof that the new layout is in use, so no merge runs
    /// then.
    /// </summary>
    public void StartMergingLegacyFilesIfNeeded() {
        if (GetLegacyFileMergingCompleted()) {
            Debug.Log("no need to move legacy files");
            return;
        }
        Debug.Log("found files to be moved");
        MergeLegacyFiles();
    }

    private bool GetLegacyFileMergingCompleted() {
        if (PlayerPrefs.HasKey(PLAYER_PREFS_LEGACY_FILE_MERGE_STATE)) {
            return true;
        }
        string fullFilename = Application.persistentDataPath + "/" + "p1_profile.dat";
        if (File.Exists(fullFilename)) {
            SetMergingCompleted();
            return true;
        }
        fullFilename = Application.persistentDataPath + "/" + "p2_profile.dat";
        if (File.Exists(fullFilename)) {
            SetMergingCompleted();
            return true;
        }
        fullFilename = Application.persistentDataPath + "/" + "p3_profile.dat";
        if (File.Exists(fullFilename)) {
            SetMergingCompleted();
            return true;
        }
        return false;
    }

    private void SetMergingCompleted() {
        PlayerPrefs.SetInt(PLAYER_PREFS_LEGACY_FILE_MERGE_STATE, 1);
    }


    /// <summary>
    /// The id comes from the "currentPlayerId" pref unless it is empty or one of the two local ids.
    /// Otherwise the data folder is scanned for a file named "playerplr_&lt;id&gt;.dat". For
    /// "playerplr_abc.dat" (17 chars), the substring length is 17-10-4=3, giving "abc", and the
    /// method returns "plr_abc". The first matching file wins, and an empty string means no online
    /// player.
    /// </summary>
    private string GetOnlinePlayerId() {
        string playerId = string.Empty;
        string legacyPlayerId = string.Empty;

        if (PlayerPrefs.HasKey("currentPlayerId")) {
            legacyPlayerId = PlayerPrefs.GetString("currentPlayerId");
        }
        if (legacyPlayerId != string.Empty && legacyPlayerId != "local_1" && legacyPlayerId != "local_2") {
            return legacyPlayerId;
        }
        string[] fileList = Directory.GetFiles(Application.persistentDataPath);
        foreach (var filename in fileList) {
            FileInfo fileInfo = new FileInfo(filename);
            Debug.Log("filename: " + fileInfo.Name);
            if (fileInfo.Name.Length > 10) {
                string nameStart = fileInfo.Name.Substring(0, 10);
                if (nameStart == "playerplr_") {
                    int endIndex = fileInfo.Name.Length - 10 - 4;
                    playerId = fileInfo.Name.Substring(10, endIndex);
                    Debug.Log("...found player with id:" + playerId);
                    return "plr_" + playerId;
                }
            }
        }
        return playerId;
    }

    private void MergeOnlinePlayerLegacyFiles() {
        string onlinePlayerId = GetOnlinePlayerId();
        if (onlinePlayerId == string.Empty) {
            Debug.Log("no online player id found, no merging to be done");
            return;
        }
        Debug.Log("we found online player, so let's begin merging!")
;        MergePlayerLegacyFiles(onlinePlayerId, "p3");
    }

    /// <summary>
    /// The file is moved only when the target is absent, so an existing slot file is never
    /// overwritten. The checks after the move only log what happened; they do not roll anything
    /// back.
    /// </summary>
    private void MergeFile(string filenameSource, string filenameTarget) {
        Debug.Log("--- begin merging file:" + filenameSource + " -> " + filenameTarget + " ---");
        string fullDirPath = Application.persistentDataPath + "/";
        string filenameOldSource = fullDirPath + filenameSource + ".dat";
        string filenameOldTarget = fullDirPath + filenameTarget + ".dat";

        if (File.Exists(filenameOldTarget)) {
            Debug.LogWarning("...target file already exists, not merging file");
            return;
        }
        if (File.Exists(filenameOldSource)) {
            Debug.Log("- file exists - ready to move -");
            File.Move(filenameOldSource, filenameOldTarget);
            if (File.Exists(filenameOldSource)) {
                Debug.LogWarning("...source file exists after move :/ so something went horrible wrong. THIS IS NOT GOOD");
            } else {
                Debug.Log("...source file no longer exist so it's gone. That's OK!");
            }
            if (File.Exists(filenameOldTarget)) {
                Debug.Log("...target file exist as it should. That's OK!");
            } else {
                Debug.Log("...target file does not exist as it should. THIS IS NOT GOOD");
            }
            Debug.Log("- file move completed");

        } else {
            Debug.Log("... " + filenameOldSource + " does not exist");
        }
        Debug.Log("--- mergin file " + filenameSource + " completed ---");
    }

    /// <summary>
    /// For id "local_1" and slot "p1", "local_1_gamestate.dat" becomes "p1_gamestate.dat" and
    /// "score_local_1.dat" becomes "p1_highscore.dat". Then "playerlocal_1.dat" is deleted.
    /// </summary>
    private void MergePlayerLegacyFiles(string playerId, string saveSlotId) {
        MergeFile(playerId + "_multipleremaining", saveSlotId + "_multipleremaining");
        MergeFile(playerId + "_nextlocation", saveSlotId + "_nextlocation");
        MergeFile(playerId + "_gamestate", saveSlotId + "_gamestate");
        MergeFile("score_" + playerId, saveSlotId + "_highscore");
        DeletePlayerFile("player" + playerId);
    }

    private void DeletePlayerFile(string filename) {
        string fullDirPath = Application.persistentDataPath + "/";
        string filenameOld = fullDirPath + filename + ".dat";

        if (File.Exists(filenameOld)) {
            Debug.Log("delete file: " + filenameOld);
            File.Delete(filenameOld);
        } else {
            Debug.Log("no delete, file does not exist: " + filename);
        }
    }

    /// <summary>
    /// The marker is set after all three merges run, even if some source files were missing.
    /// </summary>
    private void MergeLegacyFiles() {
        MergePlayerLegacyFiles("local_1", "p1");
        MergePlayerLegacyFiles("local_2", "p2");
        MergeOnlinePlayerLegacyFiles();
        SetMergingCompleted();
    }
}
