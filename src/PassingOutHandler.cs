/*
 * While enabled, it listens for CompletedHeavyWork. When calories are gone and body heat is 100 or
 * less, a percentage roll can show the passing-out object.
 */
using UnityEngine;

public class PassingOutHandler : MonoBehaviour {
	
	public MultipleRemaining calories;
	public MultipleRemaining hydration;
	
	public MultipleRemaining bodyheat;
	
	public GameObject passingOutGO;
	
	public int oddsOfCollapsing = 50;
	
	void OnEnable()
	{
		Messenger.AddListener("CompletedHeavyWork", OnCompletedHeavyWork);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("CompletedHeavyWork",OnCompletedHeavyWork);
	}
	
	public bool HasCalories () { 
	
		if( calories.HasOneOrMoreRemaining() ) {
		
			return true;
			
		}
		
		return false;
		
	}
	
	public bool IsInDangerOfPassingOut () {
	
		if( HasCalories() == true) {
		
			
			return false;
		}
	
		// hydration does not matter bcs it is not critical info
		
		if( bodyheat.GetRemainingCount() > 100 ) {
		
		
			return false;
		}
		
		
		return true;
	
	}
	
	void OnCompletedHeavyWork()
	{
	
		if( IsInDangerOfPassingOut() == false) {
		
			return;
		}
		
		// passing out
		
		if( Random.Range(1,101) <= oddsOfCollapsing) {
		
			// Reached when a 1 to 100 roll is at most oddsOfCollapsing, since Range's int upper
			// bound is exclusive; 50 means half the time, 0 never.
			passingOutGO.SetActive(true);
			
			Messenger.Broadcast("PassedOutDueHeavyWork");
		
		}
	}
   
}
