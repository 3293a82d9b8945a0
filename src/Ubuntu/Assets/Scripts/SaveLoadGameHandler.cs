/*
 * On the first LateUpdate, broadcasts "LoadGame" or "StartedNewGame" for its scenario slot, then
 * autosaves at a fixed interval and when quitting to the menu. A save broadcasts "SaveGame" with
 * the slot so listeners write their own data, then sets the slot's flag to 1. GameEnded sets the
 * flag to 0 and stops autosaving. After "GameOver", SaveGame writes nothing.
 */
using UnityEngine;

public class SaveLoadGameHandler : MonoBehaviour {
	 
	public int scenarioSaveSlot; 
	public float nextAutoSaveTime;
	public bool autoSaveIsEnabled = true;
	public float secondsBetweenAutoSaves = 30;
	public bool gameover = false; 

	bool testFirstFrameCompleted;



	void OnEnable()
	{
		Messenger.AddListener("QuittingBackToMainMenu" , OnQuittingBackToMainMenu );
		Messenger.AddListener("GameOver" , OnGameOver );
		
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("QuittingBackToMainMenu" , OnQuittingBackToMainMenu );
		Messenger.RemoveListener("GameOver" , OnGameOver );
		
	}

	void OnGameOver()
	{
		gameover = true;
	}
	void OnQuittingBackToMainMenu()
	{
		SaveGame();
	
	}

	// Use this for initialization
	void Start () {

		nextAutoSaveTime = Time.time + secondsBetweenAutoSaves;

		if( scenarioSaveSlot == 0 )
		{
			Debug.LogError("Scenario save slot cannot be 0. Each scenario must have unique number. That's where all the data is stored. For example the first forest scenario uses number one: 1");


		}

		if(  SaveGameExists() )
		{

		}

	}
	




	/// <summary>
	/// Waiting for the first LateUpdate lets the OnEnable and Start of objects already in the scene
	/// run first, so their listeners are registered before the load or new-game message goes out.
	/// </summary>
	void LateUpdate()
	{
		if( !testFirstFrameCompleted )
		{ 
			testFirstFrameCompleted = true; 
			if(  SaveGameExists() )
			{
				LoadGame();
			}
			else
			{
				StartNewGame();
			}
		}
	
	}

	void StartNewGame()
	{
		Messenger.Broadcast("StartedNewGame" );
	
	}

	public bool SaveGameExists()
	{
		string savegameKey = "scenario_" + scenarioSaveSlot + "_savegameexists" ;

		if(  !PlayerPrefs.HasKey( savegameKey ) )
		{
			return false; 
		}

		int saveExists =   PlayerPrefs.GetInt( savegameKey );
		
		// Only the value 1 counts. A missing key, or the 0 written by GameEnded and the menus,
		// means no save.
		if( saveExists == 1 )
		{
			return true;
		}

		return false; 
		


	}


	#region autosave
	public void GameEnded()
	{
		autoSaveIsEnabled = false;

		string savegameKey = "scenario_" + scenarioSaveSlot + "_savegameexists" ;
		
		int doesNotExist = 0;
		
		PlayerPrefs.SetInt(savegameKey, doesNotExist);

	}

	public void SaveWhenGoingToQuitScreen()
	{
		SaveGame();
	}
	void Update () {
		if( !autoSaveIsEnabled )
		{
			return;
		}

		float nextCheckTime = Time.time; 
		if( nextCheckTime > nextAutoSaveTime )
		{
			// The next target advances from the previous target rather than from the current time.
			// With 30 seconds, saves aim at 30, 60 and 90 even when a frame runs late.
			nextAutoSaveTime = nextAutoSaveTime + secondsBetweenAutoSaves;
			SaveGame();
		}

	}

	void SaveGame()
	{

		if( gameover )
		{
			return;
		}
		string saveGame = "scenario_" + scenarioSaveSlot + "_savegameexists" ;
		int saveExists = 1;
		Messenger< int >.Broadcast("SaveGame" , scenarioSaveSlot );

		PlayerPrefs.SetInt(saveGame, saveExists);
	 	
	}
	#endregion autosave

	void LoadGame()
	{

		Messenger<int >.Broadcast("LoadGame" , scenarioSaveSlot );
	}
}
