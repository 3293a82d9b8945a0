/*
 * Drives travel between location areas. Choosing one of up to three offered areas moves the
 * current location, updates miles from safety and miles traveled, rolls for a found item, adds
 * resources and draws new offers. Setting a location swaps the visible background, refreshes
 * titles and food options, and broadcasts "UpdatedCurrentLocation"; a completed trip then
 * broadcasts "TraveledToNextLocation". When miles from safety reach zero it broadcasts the win and
 * "GameOver", then reveals the result text and end button after delays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LocationHandler : MonoBehaviour {

	public LocationArea startingLocation; 
	public LocationArea currentLocation;
	public GameObject travelContainer;
	public GameObject actionContainer;
	public GameObject victoryUI;
	public GenericActionHandler genericAction;
	public MultipleRemaining cordageMaterial;
	public GameObject foundSomethingContainer;
	public Text foundSomethingText;

	public AudioClip walkClip;




	public Text currentLocationText;
	public Text currentLocationText2;
	public GameObject[] locationArea;
	public Text[] areaName;
	public MultipleRemaining milesFromSafety;
	public MultipleRemaining milesTraveled;
	public MultipleRemaining daysSurvived;

	public GameObject theEndButton;
	public Text resultTexts;




	void Start () {

	

	}
	
	/// <summary>
	/// Order matters here: the current location must be set before progress reads its distance and
	/// before new offers are drawn from it.
	/// </summary>
	void TravelToNewLocation( LocationArea newLocation)
	{

		SetCurrentLocation(newLocation); 
		UpdateTravelProgress();
		GenerateNewLocations();

		HideTravelContainerAndActivateActions();

		CheckIfFoundSomethingUseful();

		 
		if( newLocation.GetIsLake() )
		{ 
			Messenger.Broadcast("ArrivedToLake");
		}

		if( newLocation.GetIsCreek() )
		{ 
			Messenger.Broadcast("ArrivedToCreek");
		}


		// An area can send its own message on arrival, named by nofityOnVisitEvent.
		if( newLocation.nofityOnVisit )
		{ 
			Messenger.Broadcast( newLocation.nofityOnVisitEvent );
		}


		newLocation.UpdateRemaining();

		Messenger.Broadcast("TraveledToNextLocation");
	}

	void UpdateTravelProgress()
	{

		// For example, an area giving 3 miles when 5 remain leaves 2 miles from safety and adds 3
		// to miles traveled.
		int milesTravelled = currentLocation.GetCloserToSafety();
			
		milesFromSafety.ReduceRemainingCountBy( milesTravelled );

		milesTraveled.IncreaseRemainingCount(  milesTravelled );


		// Zero or below ends the game instead of showing the walking action.
		if( milesFromSafety.GetRemainingCount()  <= 0 )
		{
			HandleEndOfGame();
		}
		else
		{ 

			// The walking action and "StartedWalking" are skipped while total miles traveled is
			// still 0.
			if( milesTraveled.GetRemainingCount()  != 0 )
			{
				int walkHours = currentLocation.GetTravelTime();
				// Travel time is in hours but the action UI takes minutes, so 2 hours becomes 120.
				int walkMinutes = walkHours * 60;

				Messenger.Broadcast("StartedWalking" );

				genericAction.ShowActionUI("TRAVELING", "After traveling for " + milesTravelled + " miles I'm now at " + currentLocation.GetTitle() , walkMinutes , walkClip);
			}
		}

	}

	public LocationArea GetCurrentLocation()
	{
		return currentLocation;
	}

	/// <summary>
	/// Used when a game starts or loads. It draws new offers but applies no travel progress, found
	/// items or resources.
	/// </summary>
	public void SetStartingLocation(LocationArea newLocation )
	{
		SetCurrentLocation(newLocation); 
		GenerateNewLocations();
	}
	void GenerateNewLocations()
	{
		int newLocationsToGenerate = currentLocation.GetNewLocationsToGenerateCount();
		// All offer slots are hidden first, so any slot beyond the new count stays hidden.
		for( int i = 0; i < locationArea.Length; i++ )
		{
			locationArea[i].SetActive(false); 

		}
		for( int i = 0; i < newLocationsToGenerate; i++ )
		{
			LocationArea areaTemplate = currentLocation.GetRandomAreaTemplate();


			areaTemplate.GenerateCloserToSafety();

			UpdateLocationArea( areaTemplate , i );

			
		}

	}
	void HideTravelContainerAndActivateActions()
	{

		travelContainer.SetActive(false);
		actionContainer.SetActive(true);
	}

	
	void CheckIfFoundSomethingUseful()
	{
		// Range(0,100) gives 0 to 99, so values below 50 mean an even chance of finding one item
		// from the location's list.
		if( Random.Range(0,100) < 50 )
		{ 
			int total = currentLocation.findSomething.Length;
			if( total > 0 )
			{ 
				int index = Random.Range(0, total );
				MultipleRemaining searchPoint = currentLocation.findSomething[ index ];
				
				searchPoint.IncreaseRemainingCountByOne();
								
				foundSomethingContainer.SetActive(true);
				foundSomethingText.text = "There's something useful here. I found " + searchPoint.gameObject.name.ToUpper();
								
			}
		}


		// Every listed resource gains one on every arrival, regardless of the roll above.
		for( int i = 0; i < currentLocation.hasResources.Length; i++ )
		{
			MultipleRemaining resource = currentLocation.hasResources[ i ];


			resource.IncreaseRemainingCountByOne();
			
		}



	}



	void SetCurrentLocation( LocationArea newLocation )
	{
		// Null only before the first location is set.
		if( currentLocation != null )
		{ 
			currentLocation.locationBackgroundGO.SetActive(false);
		}



		currentLocation = newLocation;


		currentLocation.locationBackgroundGO.SetActive(true);

		UpdateCurrentLocationInformation();
		

		currentLocation.PopulateFoodOptions();
		Messenger.Broadcast("UpdatedCurrentLocation");
	
		
	}

	void HandleEndOfGame()
	{
		Messenger.Broadcast("EventSurvivedGameByTravelingToSafety");


		
		Messenger.Broadcast("GameOver" );

		victoryUI.SetActive(true);
		// Both coroutines start together, so the result text appears 10 seconds after the win and
		// the end button 20 seconds after it.
		StartCoroutine( WaitToShowResultText( 10 ) );
		
		StartCoroutine( WaitToShowEndButton( 20 ) );
	}

	IEnumerator WaitToShowEndButton( float waitTime )
	{

		yield return new WaitForSeconds(waitTime );
		theEndButton.SetActive(true);

	}
	
	IEnumerator WaitToShowResultText( float waitTime )
	{
		
		yield return new WaitForSeconds(waitTime );
		resultTexts.text = "YOU TRAVELED FOR " + daysSurvived.GetRemainingCount()  + " DAYS AND MADE YOUR WAY TO SAFETY. ";


		
	}

	void UpdateLocationArea( LocationArea areaTemplate, int index )
	{
		locationArea[ index ].SetActive(true);  
		LocationAreaUI areaUI = locationArea[ index ].GetComponent<LocationAreaUI>();
		
		areaUI.PopulateUI( areaTemplate );
	}

	/// <summary>
	/// The three travel methods differ only in the slot index 0, 1 or 2, matching the slots filled
	/// by GenerateNewLocations.
	/// </summary>
	public void TravelToLocationA()
	{
		int index = 0;

		LocationAreaUI areaUI = locationArea[ index ].GetComponent<LocationAreaUI>();
				
		TravelToNewLocation(  areaUI.GetLocationArea() );
	}

	public void TravelToLocationB()
	{
		int index = 1;
		
		LocationAreaUI areaUI = locationArea[ index ].GetComponent<LocationAreaUI>();
		
		TravelToNewLocation(  areaUI.GetLocationArea() );
	}

	public void TravelToLocationC()
	{
		int index = 2;
		
		LocationAreaUI areaUI = locationArea[ index ].GetComponent<LocationAreaUI>();
		
		TravelToNewLocation(  areaUI.GetLocationArea() );
	}

	void UpdateCurrentLocationInformation()
	{
		currentLocationText.text = currentLocation.GetTitle();
		currentLocationText2.text = currentLocation.GetTitle();
		


	}



}
