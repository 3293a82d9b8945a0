/*
 * Switches one GameObject between a before state and an after state. Start applies
 * showBeforeDayTwo, each "DayBegins" message applies showAfterDayTwo, and a loaded days-survived
 * count applies whichever state the threshold selects.
 */
using UnityEngine;

public class ShowOnDayTwo : MonoBehaviour {

	public GameObject go;


	public int daysSurvivedMustBeAtLeast = 2;
	public bool showBeforeDayTwo;
	public bool showAfterDayTwo;

	void OnEnable()
	{
		Messenger.AddListener("DayBegins" , OnDayBegins );
		Messenger<int >.AddListener("LoadedDaysSurvived" , OnLoadedDaysSurvived );
		
	}

	
	
	void OnDisable()
	{
		Messenger.RemoveListener("DayBegins" , OnDayBegins );
		Messenger<int >.RemoveListener("LoadedDaysSurvived" , OnLoadedDaysSurvived );
	
	}

	// Use this for initialization
	void Start () {
		go.SetActive( showBeforeDayTwo );
		
	}

	void OnDayBegins()
	{
		go.SetActive( showAfterDayTwo );

	}

	void OnLoadedDaysSurvived(int days)
	{
		// With the default threshold of 2, a save with 2 days shows the after state and a save
		// with 1 day shows the before state.
		if( days >= daysSurvivedMustBeAtLeast )
				{  
						go.SetActive( showAfterDayTwo );
				}
		else
				{
						go.SetActive( showBeforeDayTwo );
				}
	}
}
