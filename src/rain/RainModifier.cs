using UnityEngine;

public class RainModifier : MonoBehaviour {
	private MultipleRemaining rain;


	public MultipleRemaining clearDaysRemaining;

	// Use this for initialization
	void Start () {
		rain = GetComponent<MultipleRemaining> ();

	}


	private void OnEnable(){
		Messenger.AddListener("AboutMidDayBegins", OnAboutMidDayOrNightBegins);
		Messenger.AddListener("AboutMidNightBegins", OnAboutMidDayOrNightBegins);
	}
	private void OnDisable(){
		Messenger.RemoveListener("AboutMidNightBegins", OnAboutMidDayOrNightBegins);
		Messenger.RemoveListener("AboutMidDayBegins", OnAboutMidDayOrNightBegins);
	}
		
	/// <summary>
	/// Each midday and midnight with no clear days left rolls for rain and then resets the
	/// clear-day count, even when no rain was rolled.
	/// </summary>
	private void OnAboutMidDayOrNightBegins(){


		//if it hasn't rained...
		if(clearDaysRemaining.HasNothingRemaining()){
			
			//rain should happen 80 % of the time...
			if(Random.Range(0 ,100) < 80){
				//min 30 minutes, up to about 10 hours...
				int minutes = 30 + Random.Range(0,600);
				// Integer Random.Range excludes its max, so minutes spans 30 to 629. The 80%
				// chance comes from rolls 0 to 79.
				rain.SetRemainingCountTo(minutes);
			}

			//generate the #clear days remaining...
			GenerateMoreClearDays();
		}
	}
	private void GenerateMoreClearDays(){
		//0,1 or 2 more days...
		clearDaysRemaining.SetRemainingCountTo(Random.Range(0,3));
	}

}
