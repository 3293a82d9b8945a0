/*
 * Keeps the active player's profile (id, name, portrait, gender flag, challenge count, level and
 * local or online status) on a MonoBehaviour, and stores it as a binary-serialized
 * CurrentPlayerPacket in one file per player under Application.persistentDataPath. The current
 * player id is mirrored in PlayerPrefs, and every file path is built from that id. Because of
 * this, SetCurrentPlayerId has to run before any save, load or existence check. Picking a local
 * player or finishing an online login sets the id, then either loads the existing file or sets
 * defaults and saves them. Loading only accepts CurrentPlayerPacket through
 * CurrentPlayerPacketBinder.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class CurrentPlayerData : MonoBehaviour
{
  /// <summary>
  /// These ids also form part of the file name, so "local_1" maps to playerlocal_1.dat under
  /// persistentDataPath.
  /// </summary>
  const string LOCAL_PLAYER_FEMALE = "local_1";
  const string LOCAL_PLAYER_MALE = "local_2";
  const int PORTRAIT_FEMALE = 1;
  const int PORTRAIT_MALE = 2;

  public DebugHandler debug;
  public int portraitId; // this is the id of the image used to display current player
  public int challengesCompleted;
  public bool isLocalPlayer = false;
  public bool isFemale;
  public bool currentPlayerDataHasBeenLoaded;

  public ToggleGooglePlaySetting googleplaysettings;
  public GooglePlayHandler googleplayhandler;
  public string currentPlayerId = string.Empty;
  public string playerName = string.Empty;
  public int playerLevel = 1;
  /// <summary>
  /// PlayerPrefs key that keeps the current player id across restarts; GetCurrentPlayerId prefers
  /// it over the field.
  /// </summary>
  string PLAYERPREFS_CURRENTPLAYERID = "currentPlayerId";

  public void TempReloadScene()
  {
    UnityEngine.SceneManagement.SceneManager.LoadScene("mainmenu");
  }

  void Start()
  {      
  }

  public bool GetIsLocalPlayer()
  {
    return isLocalPlayer;
  }

  public bool GetIsOnlinePlayer()
  {
    return !GetIsLocalPlayer();
  }

  public void SetIsLocalPlayer(bool flag)
  {
    isLocalPlayer = flag;
  }

  public void SetFemale()
  {
    isFemale = true;
  }

  public void SetMale()
  {
    isFemale = false;
  }

  public void SetIsFemale(bool female)
  {
    isFemale = female;
  }

  public string GetPlayerName()
  {
    // The name is upper-cased whenever it is read, so saved files always hold the upper-case form.
    return playerName.ToUpper();
  }

  public bool HasCurrentPlayerId()
  {
    if(currentPlayerId == string.Empty)
    {
      return false;
    }

    return true;
  }

  public void SetCurrentPlayerId(string playerId)
  {
    currentPlayerId = playerId;    
    // The id is also written to PlayerPrefs, because GetCurrentPlayerId reads PlayerPrefs first
    // and would otherwise return an older id.
    PlayerPrefs.SetString(PLAYERPREFS_CURRENTPLAYERID, playerId);
  }

  public string GetSaveSlotId()
  {
    // the save slot of the player profile, where the legacy files were merged
    if(PlayerProfile.Instance != null)
    {
      // When a PlayerProfile instance exists, the slot is "p" followed by its id, so id 7 gives
      // "p7"; otherwise the current player id is used.
      return "p" + PlayerProfile.Instance.GetPlayerId();
    }
    return GetCurrentPlayerId();
  }

  public string GetCurrentPlayerId()
  {    
    // The PlayerPrefs value wins over the field and also refreshes it; the field is returned
    // unchanged only when the key is absent.
    if(PlayerPrefs.HasKey(PLAYERPREFS_CURRENTPLAYERID)) 
    {
      currentPlayerId = PlayerPrefs.GetString(PLAYERPREFS_CURRENTPLAYERID);
    }
    return currentPlayerId;
  }

  public int GetChallengesCompleted()
  {
    return challengesCompleted;
  }

  public void SetChallengesCompleted(int value)
  {
    challengesCompleted = value;
  }

  public bool IsFemale()
  {
    if(isFemale)
    {
      return true;
    }

    return false;
  }

  public int GetPortraitId()
  {
    return portraitId;
  }

  public bool IsMale()
  {
    return !IsFemale();
  }

  public void SelectLocalPlayerFemale()
  {
    // The id must be set first, because CurrentPlayerDataFileExists and the load and save paths
    // are all derived from it.
    SetCurrentPlayerId (LOCAL_PLAYER_FEMALE);  
    if(CurrentPlayerDataFileExists()) 
    {        
      LoadCurrentPlayerData();            
    } 
    else 
    {
      InitLocalPlayerJane();
    }
  }

  public void SelectLocalPlayerMale()
  {
    SetCurrentPlayerId (LOCAL_PLAYER_MALE);    
    if(CurrentPlayerDataFileExists()) 
    {
      LoadCurrentPlayerData();            
    } 
    else 
    {
      InitLocalPlayerJohn();
    }
  }

  public void BeginSelectOnlinePlayer()
  {
    debug.ShowMessage ("selecting online player");        

    // When not yet connected, only Connect is called; this method does not go on to finish the
    // selection in that case.
    if(googleplayhandler.GetIsConnected())
    {
      CompletedLoggingInOnlinePlayer();
    } 
    else 
    {
      googleplayhandler.Connect ();
    }
  }

  public void CompletedLoggingInOnlinePlayer()
  {
    // Online ids get the "plr_" prefix, so a user id "abc" uses the file playerplr_abc.dat.
    SetCurrentPlayerId ("plr_" + googleplayhandler.GetConnectedUserId());

    debug.ShowMessage("completed login. check if currentplr file exists");
    if(CurrentPlayerDataFileExists()) 
    {
      debug.ShowMessage("...exists, saving player id " + GetCurrentPlayerId());
      LoadCurrentPlayerData();             
      // An existing profile keeps its saved progress but takes the currently connected name, then
      // is written back to disk.
      playerName = googleplayhandler.GetConnectedUserName();
      SaveCurrentPlayerData();
    } 
    else 
    {
      debug.ShowMessage("...no, init online player: " + GetCurrentPlayerId());
      InitOnlinePlayer();
    }
  }

  void InitOnlinePlayer()
  {    
    // A new online player starts with the female portrait and zero challenges; playerLevel is left
    // at whatever value the field already holds.
    portraitId = PORTRAIT_FEMALE;    
    SetFemale();
    playerName = googleplayhandler.GetConnectedUserName();
    challengesCompleted = 0;    
    isLocalPlayer = false;
    SaveCurrentPlayerData();
  }

  void InitLocalPlayerJane()
  {    
    portraitId = PORTRAIT_FEMALE;    
    SetFemale();
    playerName = "JANE";
    challengesCompleted = 0;
    isLocalPlayer = true;
    SaveCurrentPlayerData();
  }

  void InitLocalPlayerJohn()
  {    
    portraitId = PORTRAIT_MALE;    
    SetMale();
    playerName = "JOHN";
    challengesCompleted = 0;    
    isLocalPlayer = true;
    SaveCurrentPlayerData();
  }

  public void DeletePlayers()
  {
    // Removes both fixed local files, then the current player's file, then clears every
    // PlayerPrefs key, including the stored id.
    string filepath = Application.persistentDataPath + "/player" + LOCAL_PLAYER_MALE + ".dat";    

    if (File.Exists(filepath)) 
    {        
      File.Delete(filepath);
    }

    filepath = Application.persistentDataPath + "/player" + LOCAL_PLAYER_FEMALE + ".dat";    

    if (File.Exists(filepath))     
    {        
      File.Delete(filepath);
    }

    // This path is built before DeleteAll; after that call GetCurrentPlayerId could only return
    // the field value.
    filepath = Application.persistentDataPath + "/player" + GetCurrentPlayerId() + ".dat";        
    debug.ShowMessage("try to delete:" + filepath);

    if (File.Exists(filepath)) 
    {        
      File.Delete(filepath);       
    }

    PlayerPrefs.DeleteAll();
  }

  public string GetCurrentPlayerFilepath()
  {
    return Application.persistentDataPath + "/player" + GetCurrentPlayerId() + ".dat";    
  }

  public void SaveCurrentPlayerData()
  {
    string filepath = GetCurrentPlayerFilepath();

    // Copies the fields into a packet; playerName goes through GetPlayerName, so it is stored
    // upper-cased.
    CurrentPlayerPacket player = new CurrentPlayerPacket();
    player.playerId = currentPlayerId;
    player.playerName = GetPlayerName();
    player.portraitId = portraitId;    
    player.challengesCompleted = challengesCompleted;
    player.playerLevel = playerLevel;
    player.isFemale = IsFemale();
    player.isLocalPlayer = GetIsLocalPlayer();

    BinaryFormatter bf = new BinaryFormatter();
    // File.Create replaces any existing file for this id.
    FileStream file = File.Create (filepath);

    bf.Serialize(file, player);
    file.Close();
  }

  public bool CurrentPlayerExists() 
  {
    // Both the PlayerPrefs key and the data file must exist; a file on its own does not count.
    if(!PlayerPrefs.HasKey(PLAYERPREFS_CURRENTPLAYERID))
    {
      return false;
    } 

    if(!CurrentPlayerDataFileExists())
    {
      return false;
    }

    return true;
  }

  public bool CurrentPlayerDataFileExists() 
  {
    string filepath = GetCurrentPlayerFilepath();

    if (File.Exists (filepath)) 
    {
      return true;
    }

    return false;
  }
    
  public void DeleteCurrentPlayerFileAndPrefs() 
  {
    if(File.Exists(GetCurrentPlayerFilepath()))       
    {
      File.Delete(GetCurrentPlayerFilepath()); 
    }
    
    // Only the id key is removed; other PlayerPrefs keys stay in place.
    PlayerPrefs.DeleteKey(PLAYERPREFS_CURRENTPLAYERID);
  }

  public bool LoadCurrentPlayerData()
  {
    string filepath = GetCurrentPlayerFilepath();

    if (File.Exists (filepath)) 
    {
      BinaryFormatter bf = new BinaryFormatter ();
      // The binder limits what the formatter may create to CurrentPlayerPacket; any other type
      // name in the stream throws a SerializationException.
      bf.Binder = new CurrentPlayerPacketBinder();
      using FileStream file = File.Open (filepath, FileMode.Open);
      CurrentPlayerPacket player = (CurrentPlayerPacket)bf.Deserialize (file);
      file.Close ();

      // The field is overwritten from the file, but PlayerPrefs is not, so later
      // GetCurrentPlayerId calls return the PlayerPrefs value again.
      currentPlayerId = player.playerId;
      playerName = player.playerName;
      portraitId = player.portraitId;
      challengesCompleted = player.challengesCompleted;
      playerLevel = player.playerLevel;
      SetIsFemale(player.isFemale);
      SetIsLocalPlayer(player.isLocalPlayer);

      return true;
    }

    // When the file is missing, the fields keep their previous values and the caller gets false.
    debug.ShowMessage ("file does not exist");
    return false;
  }
}

sealed class CurrentPlayerPacketBinder : SerializationBinder
{
  public override Type BindToType(string assemblyName, string typeName)
  {
    // Matching uses the full type name only; the assemblyName argument is ignored.
    if(typeName == typeof(CurrentPlayerPacket).FullName)
    {
      return typeof(CurrentPlayerPacket);
    }

    throw new SerializationException("Unexpected type in player data: " + typeName);
  }
}

/// <summary>
/// Written by SaveCurrentPlayerData and read by LoadCurrentPlayerData; each field copies the
/// CurrentPlayerData field of the same name.
/// </summary>
[Serializable]
public class CurrentPlayerPacket
{
  public string playerId;
  public string playerName;
  public int portraitId;
  public int challengesCompleted;
  public int playerLevel;
  public bool isFemale;
  public bool isLocalPlayer;
}
