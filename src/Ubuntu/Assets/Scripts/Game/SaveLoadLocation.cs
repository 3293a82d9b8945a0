/*
 * Persists the current location as an index into the configured location array, under a
 * per-scenario PlayerPrefs key. "SaveGame" and "LoadGame" messages carry the scenario number.
 * Loading passes the stored area, or the first one if no key exists, to the LocationHandler, which
 * also regenerates the travel offers. After each trip the index is recomputed by matching the
 * current location's object name against the array.
 */
using UnityEngine;

public class SaveLoadLocation : MonoBehaviour {

	LocationHandler locationHandler;
	public LocationArea[] locations;
	public int currentLocationIndex;

	// Use this for initialization
	void Start () {
		// The LocationHandler has to be on the same GameObject.
		locationHandler = GetComponent<LocationHandler>();


	}
	

	LocationArea GetLocationAreaByIndex( int index )
	{

		int total = locations.Length;
		if( index > total )
		{ 

			return null;
		}



		return locations[index]; 


	}


	void OnEnable()
	{
		Messenger<int >.AddListener("LoadGame" , OnLoadGame );
		Messenger<int >.AddListener("SaveGame" , OnSaveGame );
		Messenger.AddListener("StartedNewGame" , OnStartedNewGame );
		Messenger.AddListener("TraveledToNextLocation" , OnTraveledToNextLocation );

	}

	void OnDisable()
	{
		Messenger<int >.RemoveListener("LoadGame" , OnLoadGame );
		Messenger<int >.RemoveListener("SaveGame" , OnSaveGame );
		Messenger.RemoveListener("StartedNewGame" , OnStartedNewGame );
		Messenger.RemoveListener("TraveledToNextLocation" , OnTraveledToNextLocation );

	}

	void OnGeneratedNextLocationA( int i )
	{

	}

	void OnTraveledToNextLocation()
	{

		for( int i = 0; i < locations.Length; i++)
		{
			// Names are compared, so entries sharing a name resolve to the first one. A location
			// not found in the array resets the index to 0.
			if( locationHandler.GetCurrentLocation().gameObject.name == locations[i].gameObject.name )
			{
				currentLocationIndex = i;
				return;
			}

		}

		currentLocationIndex = 0;

	}


	void OnStartedNewGame()
	{
		int startingLocationIndex = 0;

		// A new game uses the handler's own startingLocation while recording index 0.
		locationHandler.SetStartingLocation(   locationHandler.startingLocation  ); 
		currentLocationIndex = startingLocationIndex; 

	}
	void OnSaveGame( int scenario )
	{
		string currentLocationIndexKey = "currentlocation_index" ; 
		// For scenario 1 the key is "scenario_1_currentlocation_index".
		string key = "scenario_" + scenario + "_" + currentLocationIndexKey;

		PlayerPrefs.SetInt( key , currentLocationIndex ); 
	}

	void OnLoadGame( int scenario )
	{

		string currentLocationIndexKey = "currentlocation_index" ; 
		string key = "scenario_" + scenario + "_" + currentLocationIndexKey;


		if( PlayerPrefs.HasKey(  key ) )
		{
			int index = PlayerPrefs.GetInt(key); 


			locationHandler.SetStartingLocation(   GetLocationAreaByIndex(index)  ); 
			currentLocationIndex = index; 


		}
		else
		{ 

			int startingLocationIndex = 0; 

			locationHandler.SetStartingLocation(  GetLocationAreaByIndex(startingLocationIndex)  ); 
			currentLocationIndex = startingLocationIndex; 
			 
		}



	}

}
