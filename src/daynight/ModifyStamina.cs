/*
 * Manages a stamina counter held in the sibling MultipleRemaining, driven by Messenger events.
 * Each HourPassed lowers stamina by one, and by one more when calories are empty, except that the
 * first ignoreHoursPassedTimes hours only count that field down. StartedResting raises stamina by
 * restIncreasesAlways, capped at maxStaminaThatCanBeReachedByResting; StartedSleeping changes
 * nothing.
 */
using UnityEngine;

public class ModifyStamina : MonoBehaviour {
	private MultipleRemaining remaining;

	public MultipleRemaining calories;

	public int ignoreHoursPassedTimes;



	//const max
	public int restIncreasesAlways = 4;
	public int maxStaminaThatCanBeReachedByResting = 15;




	private void OnEnable(){
		Messenger.AddListener("HourPassed", OnHourPassed);
		Messenger.AddListener("StartedResting", OnStartedResting);
		Messenger.AddListener("StartedSleeping", OnStartedSleeping);
	}
	private void OnDisable(){
		Messenger.RemoveListener("HourPassed", OnHourPassed);
		Messenger.RemoveListener("StartedResting", OnStartedResting);
		Messenger.RemoveListener("StartedSleeping", OnStartedSleeping);
	}

	public void SetIgnoreHoursPassedTimes(int value){
		ignoreHoursPassedTimes = value;
	}

	public void IncreaseToMax(){
		remaining.SetRemainingCountTo (remaining.GetRemainingMax ());
	}


	public bool IsIgnoringHoursPassed(){

		if (ignoreHoursPassedTimes > 0) {
			return true;
		}
		return false;
	}
	private void OnStartedSleeping(){
	}
	private void OnStartedResting(){
		// With the defaults, stamina 13 gives 17, capped to 15; stamina 16 gives 20, capped to 15,
		// which is below 16, so nothing changes and resting never lowers stamina.
		int rested = remaining.GetRemainingCount() + restIncreasesAlways;
		if (rested > maxStaminaThatCanBeReachedByResting) rested = maxStaminaThatCanBeReachedByResting;
		if (rested > remaining.GetRemainingCount()) remaining.SetRemainingCountTo(rested);
	}
	private void ReduceMoreStaminaIfNoCalories(){
		if (calories.HasNothingRemaining ()) {
			remaining.ReduceRemainingCountByOne ();
		}
	}
	private void OnHourPassed(){
		//if we ignore the first time the HourPassed message is sent to us.
		//(happens on application start etc)
		if (ignoreHoursPassedTimes > 0) {
			ignoreHoursPassedTimes--;
		}else{
			//normal operation
			remaining.ReduceRemainingCountByOne ();
			ReduceMoreStaminaIfNoCalories ();

		}



	}

	// Use this for initialization
	void Start () {
		remaining = GetComponent<MultipleRemaining> ();
	}

}
