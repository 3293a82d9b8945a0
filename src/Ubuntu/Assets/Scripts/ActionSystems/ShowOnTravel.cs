/*
 * Switches a target object between a before-travel state and an after-travel state. Start applies
 * the before state, "StartedWalking" applies the after state, and a loaded mile count chooses
 * between them.
 */
using UnityEngine;

public class ShowOnTravel : MonoBehaviour {

	public GameObject go;


	public int travelMilesMustBeAtLeast = 1;
	public bool showBeforeTraveling;
	public bool showAfterTraveling;

	void OnEnable()
	{
		Messenger.AddListener("StartedWalking" , OnStartedWalking );
		Messenger<int >.AddListener("LoadedMilesTraveled" , OnLoadedMilesTraveled );

	}


	
	void OnDisable()
	{
		Messenger.RemoveListener("StartedWalking" , OnStartedWalking );
		Messenger<int >.RemoveListener("LoadedMilesTraveled" , OnLoadedMilesTraveled );
	
	}

	// Use this for initialization
	void Start () {
		go.SetActive( showBeforeTraveling );

	}

	void OnStartedWalking()
	{
		go.SetActive( showAfterTraveling );
	
	}

	void OnLoadedMilesTraveled(int miles)
	{
		// With the default threshold of 1, a loaded count of 0 applies the before state and 1 or
		// more the after state.
		if( miles >= travelMilesMustBeAtLeast )
		{  
			go.SetActive( showAfterTraveling );
		}
		else
		{
			go.SetActive( showBeforeTraveling );
		}
	}
}
