/*
 * Holds one player's profile (name, portrait, play time, deaths, rating, gaming-service flags and
 * IDs) as a persistent singleton, and stores it per player slot 1 to 3 in a binary file under the
 * app's persistent data path. Init reads the last slot from PlayerPrefs, falling back to slot 3.
 * SelectPlayer then loads that slot's file or fills in slot defaults, starts the play-time clock
 * and writes the slot back to PlayerPrefs. Saving adds the elapsed session seconds to the total
 * before writing and restarts the clock afterwards. Messenger events from the gaming service
 * update the auto-connect flag and, on connect, the player name.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// keeps track of player data
public class PlayerProfile : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the newest instance, and other scripts reach the profile through it.
    /// </summary>
    public static PlayerProfile Instance { get; set; }
    public int GetPlayerId()
    {
        return playerId;
    }

    /// <summary>
    /// PlayerPrefs key holding the last selected slot; SelectPlayer and ResetPlayerId write it, and
    /// GetPlayerIdFromPlayerPrefs deletes it when it holds an invalid ID.
    /// </summary>
    const string PLAYERPREFS_CURRENT_PLAYER_PROFILE_ID = "current_player_profile_id";
    /// <summary>
    /// Results returned by LoadPlayerData; SelectPlayer only tells LOADPROFILE_SUCCESS apart from
    /// every other value.
    /// </summary>
    const int LOADPROFILE_FAILED = 0;
    const int LOADPROFILE_FAILED_TO_DESERIALIZE = 1;
    const int LOADPROFILE_FAILED_FILE_DOES_NOT_EXIST = 2;
    const int LOADPROFILE_SUCCESS = 100;

    public bool useOnlineGamingService;

    public bool UseOnlineGamingService()
    {
        return useOnlineGamingService;
    }

    /// <summary>
    /// These numeric fields start at -1 and keep that value until SelectPlayer loads a file or
    /// applies slot defaults; tryAutoConnectToGamingService is an int flag where 1 means try to
    /// connect and 0 means don't.
    /// </summary>
    public int playerId = -1;
    public string playerName = string.Empty;
    public int playerImageId = -1;
    public int playTimeSeconds = -1;
    public int deathsCounter = -1;
    public int survivalRating = -1;
    public int tryAutoConnectToGamingService = -1;

    public string googlePlayUserId = string.Empty;
    public string steamUserId = string.Empty;
    public string iosUserId = string.Empty;
    public string continueInfo = string.Empty;
    /// <summary>
    /// Time.time at which the current play-time interval began; IncreaseCurrentPlayerPlayTime
    /// measures from here.
    /// </summary>
    private float begunUpdatingPlayTime;
    /// <summary>
    /// True while SaveCurrentPlayerData writes, so a call made during a write returns without
    /// saving.
    /// </summary>
    private bool isSaving;

    // only the profile packet type may be read back from a save file
    sealed class PlayerProfilePacketBinder : SerializationBinder
    {
        /// <summary>
        /// Any type name other than PlayerProfilePacket's full name throws SerializationException,
        /// which the catch in LoadPlayerData turns into LOADPROFILE_FAILED_TO_DESERIALIZE.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerProfilePacket).FullName)
            {
                return typeof(PlayerProfilePacket);
            }
            throw new SerializationException("unexpected type in player profile: " + typeName);
        }
    }

    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable, so a disabled profile gets no
    /// gaming-service events.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener("FailedToConnectToGamingService", OnFailedToConnectToGamingService);
        Messenger.AddListener("DisconnectedGamingService", OnDisconnectedGamingService);
        Messenger.AddListener("ConnectedToGamingService", OnConnectedToGamingService);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("FailedToConnectToGamingService", OnFailedToConnectToGamingService);
        Messenger.RemoveListener("DisconnectedGamingService", OnDisconnectedGamingService);
        Messenger.RemoveListener("ConnectedToGamingService", OnConnectedToGamingService);
    }

    /// <summary>
    /// Does nothing when no GamingServiceHandler exists; otherwise it takes the online name and
    /// broadcasts ChangedPlayerName, which may have no listener.
    /// </summary>
    private void UpdatePlayerName()
    {
        if (GamingServiceHandler.Instance != null) {
            playerName = GamingServiceHandler.Instance.GetOnlinePlayerName();
            Messenger.Broadcast("ChangedPlayerName", MessengerMode.DONT_REQUIRE_LISTENER);
        }
    }

    void OnConnectedToGamingService()
    {
        // Sets the flag that GetTryAutoConnectingToGamingService reports and that is saved with
        // the profile, so the next session tries to connect again.
        tryAutoConnectToGamingService = 1;
        UpdatePlayerName();
    }

    void OnDisconnectedGamingService()
    {
        // A disconnect, like a failed connect, clears the flag so the next session won't
        // auto-connect.
        tryAutoConnectToGamingService = 0;
    }

    void OnFailedToConnectToGamingService()
    {
        tryAutoConnectToGamingService = 0;
    }

    public bool GetAllowChangingPlayerPortraitImage()
    {
        // Only slot 3 allows changing the portrait.
        if (GetPlayerId() == 3)
        {
            return true;
        }
        return false;
    }

    public bool IsMaleImage()
    {
        // True only for image ID 2; every other value, including -1 before loading, gives false.
        if (GetPlayerImageId() == 2)
        {
            return true;
        }
        return false;
    }

    public string GetPlayerName()
    { 
        return playerName;
    }

    public void TogglePlayerImage()
    {
        // Only ID 1 toggles to 2; any other ID, including -1, toggles to 1.
        var currentId = GetPlayerImageId();
        if (currentId == 1) {
            SetPlayerImageId(2);
        } else {
            SetPlayerImageId(1);
        }
    }

    public int GetPlayerImageId()
    {
        return playerImageId;
    }

    public void SetPlayerImageId(int newPlayerImageId)
    {
        this.playerImageId = newPlayerImageId;
    }

    public void SetPlayerName(string newname)
    {
        playerName = newname;
    }

    public void SetGooglePlayUserId(string googleUserId)
    {
        googlePlayUserId = googleUserId;
    }

    public void SetContinueInfo(string info)
    { 
        this.continueInfo = info;
    }

    public string GetContinueInfo()
    { 
        return continueInfo;
    }

    // Use this for initialization
    void Awake()
    {
        // Instance is assigned before Init runs, and DontDestroyOnLoad keeps this object and its
        // profile across scene loads.
        Instance = this;
        DontDestroyOnLoad(transform.gameObject);
    }

    public void Init()
    {
        // InitPlayerId must run first because it ensures playerId is 1, 2 or 3, and SelectPlayer
        // throws for other IDs when no save exists.
        InitPlayerId();
        SelectPlayer(this.playerId);
    }

    void BeginUpdatingPlayTime()
    {
        begunUpdatingPlayTime = Time.time;
    }

    void IncreaseCurrentPlayerPlayTime()
    { 
        float elapsed = Time.time - begunUpdatingPlayTime;
        // Rounds up, so 12.3 seconds since BeginUpdatingPlayTime adds 13 to playTimeSeconds;
        // callers restart the clock afterwards so the same interval is not counted twice.
        int elapsedRound = Mathf.CeilToInt(elapsed);
        Debug.Log("playtime seconds this session: " + elapsedRound);
        playTimeSeconds += elapsedRound;
    }

    void SelectPlayer(int playerId)
    {
        // A missing or empty file, or one that fails to load, falls back to slot defaults; a
        // successful load keeps whatever playerId the file stored.
        if (GetPlayerProfileFileExists(playerId))
        {
            int success = LoadPlayerData(playerId);
            if (success == LOADPROFILE_SUCCESS)
            {
                
            }
            else
            {
                SetDefaultsForNewPlayer(playerId);
            }

        }
        else
        {
            SetDefaultsForNewPlayer(playerId);
        }

        BeginUpdatingPlayTime();
        // Stores this.playerId, which the load or the defaults just set, so the next Init starts
        // on this slot.
        PlayerPrefs.SetInt(PLAYERPREFS_CURRENT_PLAYER_PROFILE_ID, this.playerId);
    }

    public bool GetTryAutoConnectingToGamingService()
    {
        if (this.tryAutoConnectToGamingService == 1)
        {
            return true;
        }
        return false;
    }

    void SetDefaultsForNewPlayer(int playerId)
    {
        // IDs outside 1 to 3 throw UnityException.
        switch (playerId)
        {
            case 1:
                SetDefaultsForPlayer1();
                break;
            case 2:
                SetDefaultsForPlayer2();
                break;
            case 3:
                SetDefaultsForPlayer3();
                break;
            default:
                throw new UnityException("trying to set defaults for new player but no function for playerId: " + playerId);
        }
    }

    void SetDefaultsForPlayer1()
    {
        this.playerId = 1;
        this.playerName = "Jane";
        this.playerImageId = 1;
        this.survivalRating = 0;
        this.playTimeSeconds = 0;
        this.deathsCounter = 0;
        this.tryAutoConnectToGamingService = 0;
        this.useOnlineGamingService = false;
    }

    void SetDefaultsForPlayer2()
    {
        this.playerId = 2;
        this.playerName = "John";
        this.playerImageId = 2;
        this.survivalRating = 0;
        this.playTimeSeconds = 0;
        this.deathsCounter = 0;
        this.tryAutoConnectToGamingService = 0;
        this.useOnlineGamingService = false;
    }

    void SetDefaultsForPlayer3()
    {
        this.playerId = 3;
        this.playerName = "Survivor";
        this.playerImageId = 2;
        this.survivalRating = 0;
        this.playTimeSeconds = 0;
        this.deathsCounter = 0;
        // Slot 3 differs from the others by starting with the online gaming service enabled and
        // auto-connect on.
        this.tryAutoConnectToGamingService = 1;
        this.useOnlineGamingService = true;
    }

    public void SaveCurrentPlayerProfile()
    {
        // Elapsed time is added before the write and the clock restarts after it, so the saved
        // total includes this session up to now.
        IncreaseCurrentPlayerPlayTime();
        Debug.Log("---- begin saving player info on main menu ---- ");
        SaveCurrentPlayerData();
        Debug.Log("---- saving player info ended ---- ");
        BeginUpdatingPlayTime();
    }

    public void ChangePlayerInMainMenu(int newPlayerId)
    {
        // The current player is credited and saved before the new ID is checked, so an invalid ID
        // still saves the current profile before throwing.
        IncreaseCurrentPlayerPlayTime();
        SaveCurrentPlayerData();
        if (IsValidId(newPlayerId) == false)
        {
            throw new UnityException("tried to change player, but new player id is invalid:" + newPlayerId);
        }
        // SelectPlayer restarts the play-time clock for the new player and stores its ID in
        // PlayerPrefs.
        SelectPlayer(newPlayerId);
        Messenger.Broadcast("ChangedPlayer", MessengerMode.DONT_REQUIRE_LISTENER);
    }

    public string GetPlayerProfileFileExistText(int playerId)
    {
        if (GetPlayerProfileFileExists(playerId))
        {
            return "SAVE FILE EXISTS";
        }
        return "AVAILABLE";
    }
    
    bool GetPlayerProfileFileExists(int playerId)
    {
        string path = GetSaveFilePath(playerId, "_profile");

        if (System.IO.File.Exists(path))
        {
            var fileInfo = new System.IO.FileInfo(path);
            if (fileInfo == null)
            {
                return false;
            }

            // A zero-length file counts as missing, so SelectPlayer applies defaults instead of
            // trying to load it.
            if (fileInfo.Length == 0)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns LOADPROFILE_SUCCESS only after copying every packet field onto this profile; fields
    /// are assigned only on success, so a failed load leaves the current values as they were.
    /// </summary>
    int LoadPlayerData(int playerId)
    {
        if (GetPlayerProfileFileExists(playerId))
        {

            string path = GetSaveFilePath(playerId, "_profile");

            PlayerProfilePacket packet = null;
            try
            {
                BinaryFormatter bF = new BinaryFormatter();
                bF.Binder = new PlayerProfilePacketBinder();
                using (System.IO.FileStream file = System.IO.File.Open(path, System.IO.FileMode.Open))
                {
                    packet = (PlayerProfilePacket)bF.Deserialize(file);
                }
            }
            catch
            {
                // Any exception while opening or deserializing, including a type rejected by
                // PlayerProfilePacketBinder, is reported as LOADPROFILE_FAILED_TO_DESERIALIZE.
                Debug.LogWarning("problem deserializing player profile packet");
                return LOADPROFILE_FAILED_TO_DESERIALIZE;
            }

            if (packet != null)
            {
                this.playerId = packet.playerId;
                this.SetPlayerImageId(packet.portraitImageId);
                this.playTimeSeconds = packet.playTimeSeconds;
                this.deathsCounter = packet.deathsCounter;
                this.playerName = packet.playerName;
                this.survivalRating = packet.survivalRating;
                this.tryAutoConnectToGamingService = packet.tryAutoConnectToGamingService;
                this.useOnlineGamingService = packet.useOnlineGamingService;

                this.googlePlayUserId = packet.googlePlayUserStringId;
                this.iosUserId = packet.iosGameCenterUserStringId;
                this.steamUserId = packet.steamUserStringId;
                SetContinueInfo(packet.continueInfo);
                return LOADPROFILE_SUCCESS;
            }
            else
            {
                return LOADPROFILE_FAILED_TO_DESERIALIZE;
            }
        }
        else
        {
            return LOADPROFILE_FAILED;
        }


    }

    /// <summary>
    /// For playerId 2 and packetName "_profile" this gives persistentDataPath + "/p2_profile.dat".
    /// </summary>
    public string GetSaveFilePath(int playerId, string packetName)
    {
        string path =
            Application.persistentDataPath + "/" +
            "p" + playerId +
            packetName +
            ".dat";

        return path;
    }

    void SaveCurrentPlayerData()
    {
        if (isSaving)
        {
            Debug.Log("file being already saved, not saving now");
            return;
        }

        isSaving = true;
        // Writes to the file of the current playerId, and File.Create replaces any existing file
        // at that path.
        string path = GetSaveFilePath(GetPlayerId(), "_profile");
        PlayerProfilePacket packet = new PlayerProfilePacket();
        packet.playerId = GetPlayerId();
        packet.portraitImageId = GetPlayerImageId();
        packet.playTimeSeconds = playTimeSeconds;
        packet.deathsCounter = deathsCounter;
        packet.survivalRating = survivalRating;
        packet.playerName = GetPlayerName();

        packet.useOnlineGamingService = useOnlineGamingService;
        packet.tryAutoConnectToGamingService = tryAutoConnectToGamingService;
        packet.googlePlayUserStringId = googlePlayUserId;
        packet.iosGameCenterUserStringId = iosUserId;
        packet.steamUserStringId = steamUserId;
        packet.continueInfo = GetContinueInfo();

        try
        {
            BinaryFormatter bF = new BinaryFormatter();
            using (System.IO.FileStream file = System.IO.File.Create(path))
            {
                bF.Serialize(file, packet);
            }
        }
        catch
        {
            // Write errors are only logged; isSaving is still cleared afterwards, so later saves
            // are not blocked.
            Debug.LogWarning("problem saving player " + GetPlayerId() + " ... _profile file");
        }

        isSaving = false;
    }

    void InitPlayerId()
    {
        // GetPlayerIdFromPlayerPrefs returns 0 when the key is missing or invalid, and
        // ResetPlayerId then picks slot 3 and stores it.
        playerId = GetPlayerIdFromPlayerPrefs();
        if (IsValidId(playerId) == false)
        {
            ResetPlayerId();
        }
    }

    public void IncreaseDeathsCounter()
    {
        deathsCounter += 1;
    }

    void ResetPlayerId()
    {
        playerId = 3;
        PlayerPrefs.SetInt(PLAYERPREFS_CURRENT_PLAYER_PROFILE_ID, playerId);
    }

    bool IsValidId(int id)
    {
        // Only slots 1, 2 and 3 are accepted, matching the three SetDefaultsForPlayer methods.
        if (id == 1 || id == 2 || id == 3)
        {
            return true;
        }
        return false;
    }

    int GetPlayerIdFromPlayerPrefs()
    {
        int id = 0;
        if (PlayerPrefs.HasKey(PLAYERPREFS_CURRENT_PLAYER_PROFILE_ID))
        {
            id = PlayerPrefs.GetInt(PLAYERPREFS_CURRENT_PLAYER_PROFILE_ID);
            if (IsValidId(id))
            {
                return id;
            }
            else
            {
                // An invalid stored ID is removed so it is not read again.
                PlayerPrefs.DeleteKey(PLAYERPREFS_CURRENT_PLAYER_PROFILE_ID);
            }
        }
        return 0;
    }

    public void CompletedConnectingToOnlineService()
    {
       
    }
}
