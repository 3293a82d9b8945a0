/*
 * Saves and restores a survival run in two binary files per save slot, one for the game-state
 * packet and one for the list of per-object counters, and reacts to death and victory messages by
 * ending the run. A new run goes through NewScenario and a continued run through LoadScenario,
 * chosen by CheckIfNewGame from a PlayerPrefs flag. While playing, Update starts the SaveGameState
 * coroutine every secondsBetweenAutoSaves, with isSavingGame keeping saves from overlapping;
 * pause, quit and game over also save. The menu can call LoadContinueInfo to read just the
 * game-state file and build a one-line summary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// One saved counter: SetMultipleRemainingValueFromPacket matches uniqueId against
/// MultipleRemaining.GetUniqueId when loading.
/// </summary>
[System.Serializable]
public class RemainingSavePacket
{
	public string uniqueId;
	public int remainingCount;
}

/// <summary>
/// SaveGameStateDataToFile fills every field; LoadGameStateDataFromFile ignores gameVersion and the
/// four counter fields, while LoadContinueInfo reads daysSurvived and milesTraveled for its
/// summary.
/// </summary>
[System.Serializable]
public class GameStatePacket
{
	public int gameVersion;
	public int scenarioId;
	public string scenarioCurrentLocationName;
	public int difficulty;
	public string primaryStartingGearName;
	public string secondaryStartingGearName;
	public int playState;
	public int gameoverState;
	public int daysSurvived;
	public int milesTraveled;
	public int milesFromSafety;
	public int gametimeseconds;
}

/// <summary>
/// Passed to BinaryFormatter on every load so that deserializing resolves only the listed packet
/// types; any other type name in the file throws SerializationException and the load fails.
/// </summary>
public class SavePacketBinder : SerializationBinder
{
	public override Type BindToType(string assemblyName, string typeName)
	{
		Type[] allowedTypes = { typeof(GameStatePacket), typeof(RemainingSavePacket), typeof(RemainingSavePacket[]), typeof(List<RemainingSavePacket>) };
		foreach (Type allowedType in allowedTypes)
		{
			// Compares against the full type name only; the assembly name is not checked.
			if (allowedType.FullName == typeName)
			{
				return allowedType;
			}
		}
		throw new SerializationException("unexpected type in save file: " + typeName);
	}
}

public class GameStateHandler : MonoBehaviour 
{

	private const string PLAYERPREFS_PLAYER_ID = "";

	public static string PLAYERPREFS_ISNEWGAMESELECTED = "is_new_game_selected";
	public static string PLAYERPREFS_NEWGAMESCENARIO_ID = "new_game_scenarioid";
	public static string PLAYERPREFS_STARTING_DIFFICULTY = "starting_difficulty";

	/// <summary>
	/// Values for playState; playState is what the game-state file stores and what LoadContinueInfo
	/// checks for GAMEOVER.
	/// </summary>
	public const int GAMESTATE_INIT = 0;
	public const int GAMESTATE_PLAYING = 1;
	public const int GAMESTATE_GAMEOVER = 2;

	/// <summary>
	/// Losing reasons are 1 to 5 and winning reasons start at 100; gameoverState keeps -1 until a
	/// run ends.
	/// </summary>
	public static int GAMEOVER_LOST_BY_DEHYDRATION = 1;
	public static int GAMEOVER_LOST_BY_INJURIES = 2;
	public static int GAMEOVER_LOST_BY_HYPOTHERMIA = 3;
	public static int GAMEOVER_LOST_BY_STARVATION = 4;
	public static int GAMEOVER_LOST_BY_VENOM = 5;

	public static int GAMEOVER_WON_BY_REACHINGSAFETY = 100;
	public static int GAMEOVER_WON_BY_SIGNALINGRESCUE = 101;

	public AnalyticsHandler analytics;
	public SaveDataArray saveDataHandler;
	public GameObject victoryScreenGO;
	public HighscoreHandler highscoreHandler;
	public PlayMakerFSM gamestate;
	public PlayerSelectedStartingGear primaryStartingGear;
	public PlayerSelectedStartingGear secondaryStartingGear;
	public Version version;
	public CurrentPlayerData currentPlayer;
	public ScenarioHandler scenarioHandler;
	public GameDifficulty gameDifficulty;
	public MoveToLocationHandler locationHandler;

	public AIDirector aiDirector;	

	/// <summary>
	/// Both are set only by LoadContinueInfo and stay false and empty until it finds a game-state
	/// file.
	/// </summary>
	public bool canContinue = false;
	public string continueinfo = string.Empty;

	public DebugHandler debugHandler;

	public int playState;
	public int gameoverState = -1;

	[Header("--- log info ---")]
	public MultipleRemaining daysSurvived;
	public MultipleRemaining milesTraveled;
	public MultipleRemaining milesFromSafety;
	public MultipleRemaining gametimeseconds;

	/// <summary>
	/// Set by DoAutoSaveGame and cleared at the end of SaveGameState, so a second save request is
	/// ignored while one is running.
	/// </summary>
	public bool isSavingGame = false;

	/// <summary>
	/// Rebuilt from scratch on every save and serialized as a whole list.
	/// </summary>
	[SerializeField]
	List<RemainingSavePacket> savePackets;

	public bool autoSaveIsEnabled = false;
	/// <summary>
	/// An absolute Time.time value; see SetupAutoSave and DoAutoSaveGame for how it advances.
	/// </summary>
	public float nextAutoSaveTime;
	public float secondsBetweenAutoSaves = 30;




	/// <summary>
	/// pausestatus isn't checked, so this saves both when the app is paused and when it resumes, as
	/// long as the run is still playing.
	/// </summary>
	void OnApplicationPause(bool pausestatus)
	{
		if (GetIsGameStatePlaying())
		{
			Debug.Log("application pause - doing autosave");
			// Writes synchronously rather than through the coroutine, because the app may not
			// render another frame.
			SaveGameStateDataToFile ();
			SaveMultipleRemainingDataToFile ();
		}
	}
	
	void OnApplicationQuit()
	{
		if (GetIsGameStatePlaying())
		{
			Debug.Log("application quit - doing autosave");
			SaveGameStateDataToFile ();
			SaveMultipleRemainingDataToFile ();
		}
	}

	void OnEnable()
	{
		// Each listener is removed in OnDisable; the names must match the broadcast strings
		// exactly.
		Messenger.AddListener("eventDeathByInjuries", OnEventDeathByInjuries);
		Messenger.AddListener("eventDeathByHydration", OnGameOverDeathByDehydration);
		Messenger.AddListener("eventDeathByBodyHeat", OnGameOverDeathByHypothermia);
		Messenger.AddListener("eventDeathByVenom", OnGameOverDeathByVenom);
		Messenger.AddListener("eventDeathByConditionZero", OnGameOverDeathByConditionZero);

		Messenger.AddListener("EventSurvivedGameByTravelingToSafety", OnTraveledToSafety);
	}

	void OnDisable()
	{

		Messenger.RemoveListener("eventDeathByInjuries", OnEventDeathByInjuries);
		Messenger.RemoveListener("eventDeathByHydration", OnGameOverDeathByDehydration);
		Messenger.RemoveListener("eventDeathByBodyHeat", OnGameOverDeathByHypothermia);
		Messenger.RemoveListener("eventDeathByVenom", OnGameOverDeathByVenom);
		Messenger.RemoveListener("eventDeathByConditionZero", OnGameOverDeathByConditionZero);

		Messenger.RemoveListener("EventSurvivedGameByTravelingToSafety", OnTraveledToSafety);
	}

	void OnGameOverDeathByVenom()
	{
		gameoverState = GAMEOVER_LOST_BY_VENOM;
		analytics.GameOverLostByVenom();
		HandleGameOver();
	}

	void OnGameOverDeathByConditionZero()
	{
		// Condition reaching zero is recorded as starvation, and no analytics event is sent for
		// it.
		gameoverState = GAMEOVER_LOST_BY_STARVATION;
		HandleGameOver();
	}

	void OnEventDeathByInjuries()
	{
		gameoverState = GAMEOVER_LOST_BY_INJURIES;
		analytics.GameOverLostByInjuries();
		HandleGameOver();
	}

	/// <summary>
	/// Only the victory path shows the victory screen and broadcasts GameOver plus a per-difficulty
	/// win message.
	/// </summary>
	void OnTraveledToSafety()
	{
		gameoverState = GAMEOVER_WON_BY_REACHINGSAFETY;
		HandleGameOver();
		victoryScreenGO.SetActive(true);
		analytics.GameOverWonByReachingSafety();
		Messenger.Broadcast("GameOver");

		if (gameDifficulty.IsCamperDifficulty())
		{
			Messenger.Broadcast("WonGameOnCamperDifficulty");
		}
		else
		{
			Messenger.Broadcast("WonGameOnSurvivorDifficulty");
		}
	}

	void OnGameOverDeathByDehydration ()
	{
		gameoverState = GAMEOVER_LOST_BY_DEHYDRATION;
		HandleGameOver ();
		analytics.GameOverLostByDehydration();
	}

	void OnGameOverDeathByHypothermia()
	{
		gameoverState = GAMEOVER_LOST_BY_HYPOTHERMIA;
		HandleGameOver();
		analytics.GameOverLostByHypothermia();
	}

	void EnableAutoSave()
	{
		autoSaveIsEnabled = true;
	}

	/// <summary>
	/// Stops a running save and clears isSavingGame first; otherwise DoAutoSaveGame would skip, and
	/// the final save holding playState GAMEOVER and the reason would not be written.
	/// </summary>
	void HandleGameOver ()
	{
		playState = GAMESTATE_GAMEOVER;

		autoSaveIsEnabled = false;
		StopCoroutine ("SaveGameState");
		isSavingGame = false;
		DoAutoSaveGame ();

		highscoreHandler.UpdateHighscoresOnGameOver();

	}

	bool GetIsGameStatePlaying ()
	{
		if (playState == GAMESTATE_PLAYING)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Any stored value other than camper counts as survivor; a missing key returns -1, which
	/// IsCamperStartingDifficulty treats as not camper, so SetupDifficulty picks survivor.
	/// </summary>
	int GetStartingDifficultyFromPlayerPrefs ()
	{
		if (PlayerPrefs.HasKey(PLAYERPREFS_STARTING_DIFFICULTY))
		{
			if (PlayerPrefs.GetInt(PLAYERPREFS_STARTING_DIFFICULTY) == GameDifficulty.DIFFICULTY_LEVEL_CAMPER)
			{					
				return GameDifficulty.DIFFICULTY_LEVEL_CAMPER;
			}
			else
			{
				return GameDifficulty.DIFFICULTY_LEVEL_SURVIVOR;
			}
		}
		else
		{
			Debug.LogError("no starting difficulty, this ain't right");
			return -1;
		}
	}

	bool IsCamperStartingDifficulty ()
	{
		if (GetStartingDifficultyFromPlayerPrefs () == GameDifficulty.DIFFICULTY_LEVEL_CAMPER)
		{
			return true;
		}
		return false;
	}

	bool IsSurvivorStartingDifficulty ()
	{
		return !IsCamperStartingDifficulty ();
	}


	// Use this for initialization
	void Start () 
	{
		gamestate = GetComponent<PlayMakerFSM> ();
	}


	/// <summary>
	/// A stored 0 continues the saved run and any other value starts a new one; without the key
	/// nothing is loaded or set up.
	/// </summary>
	void CheckIfNewGame ()
	{
		currentPlayer.LoadCurrentPlayerData ();
		
		Debug.Log ("+++ check if new / load game +++");

		if (PlayerPrefs.HasKey(PLAYERPREFS_ISNEWGAMESELECTED))
		{
			if (PlayerPrefs.GetInt(PLAYERPREFS_ISNEWGAMESELECTED) == 0)
			{
				LoadScenario ();
			}
			else
			{
				NewScenario ();
			}
		}
		else
		{
			Debug.LogError("PLAYERPREFS_ISNEWGAMESELECTED is not set, that's not how it should go - please start game from main screen");
		}
	}
	
	void LoadScenario ()
	{
		Debug.Log ("*** loading scenario ***");
		
		LoadGameFromFile ();
		analytics.ContinuedGame(scenarioHandler.GetCurrentScenarioName());
	}





	int GetNewGameScenarioIdFromPlayerPrefs ()
	{
		if (PlayerPrefs.HasKey(PLAYERPREFS_NEWGAMESCENARIO_ID))
		{
			return PlayerPrefs.GetInt(PLAYERPREFS_NEWGAMESCENARIO_ID);
		}
		return -1;
	}

	/// <summary>
	/// Empty names and "None" mean no gear was chosen; otherwise the counter whose GameObject name
	/// matches gets one more.
	/// </summary>
	void IncreaseRemainingStartingGear ( string name )
	{
		if (name == string.Empty || name == "None")
		{
			return;
		}

		MultipleRemaining themultipleremaining = GetRemainingInSaveDataArrayByName(name);
		
		if (themultipleremaining != null)
		{
			themultipleremaining.IncreaseRemainingCountByOne();
		}
		else
		{
			Debug.Log("-could not find, cannot increase starting gear remaining: " + name);
		}
	}

	void SetupDifficulty ()
	{
		if (IsCamperStartingDifficulty())
		{
			gameDifficulty.SetCurrentDifficulty(GameDifficulty.DIFFICULTY_LEVEL_CAMPER);
		}
		else
		{
			gameDifficulty.SetCurrentDifficulty(GameDifficulty.DIFFICULTY_LEVEL_SURVIVOR);		
		}
	}

	void SetupScenario ()
	{
		scenarioHandler.NewGame (GetNewGameScenarioIdFromPlayerPrefs());
	}

	/// <summary>
	/// Adds Time.time to the value DoAutoSaveGame already advanced. Example: nextAutoSaveTime 0 and
	/// Time.time 5 at start: DoAutoSaveGame makes it 30, this makes it 35, so the next save happens
	/// after 35 seconds.
	/// </summary>
	void SetupAutoSave()
	{
		EnableAutoSave();
		nextAutoSaveTime = Time.time + nextAutoSaveTime;
	}

	void SetupPlayerSelectedStartingGear ()
	{
		primaryStartingGear.LoadStartingGearFromPlayerPrefs ();
		secondaryStartingGear.LoadStartingGearFromPlayerPrefs();
		primaryStartingGear.CheckIfUsingRandomGear();
		secondaryStartingGear.CheckIfUsingRandomGear();
		IncreaseRemainingStartingGear(primaryStartingGear.GetStartingGearName());		
		IncreaseRemainingStartingGear(secondaryStartingGear.GetStartingGearName());	
	}

	void SetupAIDirector ()
	{
		Debug.Log ("+setting up AI director");
		aiDirector.InitNewGame ();
	}

	/// <summary>
	/// Null entries in saveDataArray are skipped here and in every other loop over it.
	/// </summary>
	void SetupRemainingCount ()
	{
		foreach (MultipleRemaining multipleremaining in saveDataHandler.saveDataArray)
		{
			if (multipleremaining != null)
			{
				multipleremaining.SetupParent ();
			}
		}
	}

	void SetPlayStateIsPlaying ()
	{
		playState = GAMESTATE_PLAYING;
	}

	/// <summary>
	/// Play state is set first so pause or quit during setup already saves; the first save runs
	/// before the autosave timer is armed.
	/// </summary>
	public void NewScenario()
	{
		SetPlayStateIsPlaying ();
		SetupDifficulty ();
		SetupScenario ();
		SetupPlayerSelectedStartingGear ();
		SetupAIDirector ();
		SetupRemainingCount ();
		analytics.BegunNewGame(scenarioHandler.GetCurrentScenarioName());
		DoAutoSaveGame ();
		SetupAutoSave ();
	}

	void LoadGameFromFile ()
	{

		LoadGameStateDataFromFile ();
		LoadMultipleRemainingDataFromFile ();
	}

	public string GetContinueInfo()
	{
		return continueinfo;
	}
	
	public bool GetCanContinue ()
	{
		return canContinue;
	}
	
	string GetDifficultyText (int difficulty)
	{
		if (difficulty == GameDifficulty.DIFFICULTY_LEVEL_CAMPER)
		{
			return "CAMPER";
		}
		return "SURVIVOR";
	}
	
	/// <summary>
	/// Reads only the game-state file. Example: scenario Forest, day 3, 12 miles, camper gives
	/// "Forest / DAY 3 / 12 MI / CAMPER", with " / GAMEOVER" appended and canContinue false when
	/// the saved run has ended.
	/// </summary>
	public bool LoadContinueInfo ()
	{			
		
		string filepath = GetSavefilePath ("gamestate");
		if (File.Exists (filepath))
		{
			
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SavePacketBinder ();
			using FileStream file = File.Open (filepath, FileMode.Open);
			GameStatePacket packet = (GameStatePacket)bf.Deserialize (file);
			file.Close ();
			
			
			string gamescenario = string.Empty;
			gamescenario = gamescenario + scenarioHandler.GetScenarioNameByScenarioId (packet.scenarioId) + " / ";
			gamescenario = gamescenario + "DAY " + packet.daysSurvived + " / ";
			gamescenario = gamescenario + packet.milesTraveled + " MI / ";
			gamescenario = gamescenario + GetDifficultyText (packet.difficulty);
			
			if (packet.playState == GAMESTATE_GAMEOVER)
			{
				canContinue = false;
				gamescenario = gamescenario + " / GAMEOVER";
			}
			else
			{
				canContinue = true;
			}
			
			continueinfo = gamescenario;
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Restores scenario, difficulty, gear names, location and the end state; the counters come
	/// from the other file in LoadMultipleRemainingDataFromFile.
	/// </summary>
	void LoadGameStateDataFromFile ()
	{
		string filepath = GetSavefilePath ("gamestate");
		if (File.Exists (filepath))
		{
			
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SavePacketBinder ();
			using FileStream file = File.Open (filepath, FileMode.Open);
			GameStatePacket packet = (GameStatePacket)bf.Deserialize (file);
			file.Close ();
			
			
			
			scenarioHandler.LoadScenario (packet.scenarioId);
			gameDifficulty.SetCurrentDifficulty (packet.difficulty);
			
			primaryStartingGear.SetStartingGearName (packet.primaryStartingGearName);
			secondaryStartingGear.SetStartingGearName (packet.secondaryStartingGearName);
			
			scenarioHandler.SetCurrentLocationByName (packet.scenarioCurrentLocationName);
			
			playState = packet.playState;
			gameoverState = packet.gameoverState;
		}
		else
		{
			debugHandler.ShowMessage("cannot load :_/ since file does not exist:" + filepath);
		}
	}
	
	/// <summary>
	/// Clears both files for the two fixed slot names local_1 and local_2, not for the current
	/// player's slot id.
	/// </summary>
	public void DeleteGameStateFiles ()
	{

		string filepath = GetSavefilePathJohn ("multipleremaining");
		if (File.Exists (filepath))
		{
			File.Delete(filepath);
		}
		
		filepath = GetSavefilePathJohn ("gamestate");
		if (File.Exists (filepath))
		{
			File.Delete(filepath);
		}

		filepath = GetSavefilePathJane ("multipleremaining");
		if (File.Exists (filepath))
		{
			File.Delete(filepath);
		}
		
		filepath = GetSavefilePathJane ("gamestate");
		if (File.Exists (filepath))
		{
			File.Delete(filepath);
		}
	}
	
	/// <summary>
	/// Each packet is applied by unique id; packets with no matching object are logged and skipped,
	/// and objects with no packet keep their current count.
	/// </summary>
	void LoadMultipleRemainingDataFromFile ()
	{
		string filepath = GetSavefilePath ("multipleremaining");
		BinaryFormatter bf = new BinaryFormatter ();		
		bf.Binder = new SavePacketBinder ();
		if (File.Exists (filepath))
		{
			using FileStream file = File.Open (filepath, FileMode.Open);
			object obj = bf.Deserialize (file);
			file.Close ();
			
			List<RemainingSavePacket> loadedPackets = (List<RemainingSavePacket>)obj;
			
			foreach(RemainingSavePacket packet in loadedPackets)
			{
				SetMultipleRemainingValueFromPacket(packet);
			}
		}
		else
		{
			Debug.LogError("multipleremaining data file does not exist, that's bad");
		}
	}

	/// <summary>
	/// Matches on the GameObject name, not the unique id, and returns the first match or null.
	/// </summary>
	MultipleRemaining GetRemainingInSaveDataArrayByName(string remainingGOName)
	{
		foreach (MultipleRemaining multipleremaining in saveDataHandler.saveDataArray)
		{
			if (multipleremaining != null)
			{
				if (multipleremaining.gameObject.name == remainingGOName)
				{
					return multipleremaining;
				}
			}
		}
		
		Debug.LogWarning ("## no matching GO for '" + remainingGOName + "'");
		return null;
	}

	void SetMultipleRemainingValueFromPacket (RemainingSavePacket packet)
	{
		foreach (MultipleRemaining multipleremaining in saveDataHandler.saveDataArray)
		{
			if (multipleremaining != null)
			{
				if (multipleremaining.GetUniqueId () == packet.uniqueId)
				{
					multipleremaining.SetRemainingCountTo (packet.remainingCount);
					return;
				}
			}			
		}
		
		Debug.LogWarning ("!!! no matching GO for '" + packet.uniqueId + "'");		
		return;
	}

	/// <summary>
	/// When a save is already running this does nothing and nextAutoSaveTime is not advanced, so
	/// Update asks again each frame until the running save ends. Example: due at 35, the save
	/// starts and the next is due at 65.
	/// </summary>
	public void DoAutoSaveGame ()
	{
		if (!isSavingGame)
		{
			isSavingGame = true;
			StartCoroutine( "SaveGameState" );
			nextAutoSaveTime = nextAutoSaveTime + secondsBetweenAutoSaves;
		}
	}

	void UpdateGameOverDescription()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateGameOverDescription ();

		if (autoSaveIsEnabled)
		{			
			if (Time.time > nextAutoSaveTime)
			{
				DoAutoSaveGame ();
			}
			
		}
	}
	
	/// <summary>
	/// Yields a frame before each step so the two file writes and the messages are spread over
	/// separate frames.
	/// </summary>
	IEnumerator SaveGameState()
	{
		debugHandler.ShowMessage ("- begin saving game state -");
		yield return null;
		SaveGameStateDataToFile ();
		yield return null;
		SaveMultipleRemainingDataToFile ();
		yield return null;
		debugHandler.ShowMessage ("- saving game completed -");		
		isSavingGame = false;
	}

	string GetPlayerStringId ()
	{
		return currentPlayer.GetSaveSlotId();
	}

	
	string GetSavefilePathJane (string packetName)
	{
		string filepath = Application.persistentDataPath + "/" + "local_1" + "_" + packetName + ".dat";
		return filepath;
	}

	string GetSavefilePathJohn (string packetName)
	{
		string filepath = Application.persistentDataPath + "/" + "local_2" + "_" + packetName + ".dat";
		
		return filepath;
	}

	/// <summary>
	/// Builds persistentDataPath/&lt;slot id&gt;_&lt;packetName&gt;.dat, for example slot local_1
	/// and "gamestate" give local_1_gamestate.dat.
	/// </summary>
	string GetSavefilePath (string packetName)
	{
		string filepath = Application.persistentDataPath + "/" + GetPlayerStringId() + "_" + packetName + ".dat";
		
		Debug.Log ("+packetname:" + packetName + " / path: " + filepath);
		return filepath;
	}
	
	/// <summary>
	/// File.Create overwrites any earlier file for this slot; no binder is needed for writing.
	/// </summary>
	void SaveGameStateDataToFile ()
	{
		string filepath = GetSavefilePath ("gamestate");
		
		GameStatePacket packet = new GameStatePacket ();
		packet.scenarioId = scenarioHandler.GetCurrentScenarioId ();
		packet.difficulty = gameDifficulty.GetCurrentDifficulty ();
		packet.primaryStartingGearName = primaryStartingGear.GetStartingGearName() ;
		packet.secondaryStartingGearName = secondaryStartingGear.GetStartingGearName ();
		packet.scenarioCurrentLocationName = scenarioHandler.GetCurrentLocationName ();
		packet.gameVersion = version.GetVersionNumber();
		packet.playState = playState;
		packet.gameoverState = gameoverState;
		packet.daysSurvived = daysSurvived.GetRemainingCount();
		packet.milesTraveled = milesTraveled.GetRemainingCount();
		packet.milesFromSafety = milesFromSafety.GetRemainingCount();
		packet.gametimeseconds = gametimeseconds.GetRemainingCount();
		
		BinaryFormatter bf = new BinaryFormatter ();		
		FileStream file = File.Create(filepath);
		bf.Serialize (file, packet);
		file.Close();
	}

	/// <summary>
	/// Saves every non-null entry of saveDataArray as id and count, in array order.
	/// </summary>
	void SaveMultipleRemainingDataToFile ()
	{
		string filepath = GetSavefilePath ("multipleremaining");
		savePackets = new List<RemainingSavePacket>();
		
		foreach (MultipleRemaining multipleremaining in saveDataHandler.saveDataArray)
		{
			if (multipleremaining != null)
			{
				RemainingSavePacket packet = new RemainingSavePacket();
				packet.uniqueId = multipleremaining.GetUniqueId();
				packet.remainingCount = multipleremaining.GetRemainingCount();
				savePackets.Add(packet);
			}
		}
		
		BinaryFormatter bf = new BinaryFormatter ();		
		FileStream file = File.Create(filepath);
		bf.Serialize (file, savePackets);
		file.Close();
	}

	public bool GetIsGameOver ()
	{
		if (playState == GAMESTATE_GAMEOVER)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns -1 while no run has ended, otherwise one of the GAMEOVER_ values.
	/// </summary>
	public int GetGameOverReason ()
	{
		return gameoverState;
	}

	public bool LostBecauseOfDehydration ()
	{
		if (gameoverState == GAMEOVER_LOST_BY_DEHYDRATION)
		{
			return true;
		}

		return false;
	}
	
	public bool LostBecauseOfInjuries()
	{
		if (gameoverState == GAMEOVER_LOST_BY_INJURIES)
		{
			return true;
		}
		
		return false;
	}
	
	public bool LostBecauseOfHypothermia()
	{
		if (gameoverState == GAMEOVER_LOST_BY_HYPOTHERMIA)
		{
			return true;
		}
		
		return false;
	}
	
	public bool WonByReachingSafety ()
	{
		if (gameoverState == GAMEOVER_WON_BY_REACHINGSAFETY)
		{
			return true;
		}

		return false;
	}
}
