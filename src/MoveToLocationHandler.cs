/*
 * Moves the survivor between scenario locations and accounts for the distance walked. Each of the
 * three move actions broadcasts an event and asks the current Scenario to jump to a random
 * location. It then either reports getting lost in total darkness, with no miles counted, or calls
 * UpdateMilesTraveled. That method derives a mile count from injuries, the walking stick, terrain
 * and energy and applies it to three counters. CompleteMoveToNextLocation then raises the survival
 * event once milesFromSafety is empty; the fast and climb variants first require
 * energyNeededToTravelFast energy.
 */
using UnityEngine;

public class MoveToLocationHandler : MonoBehaviour 
{
	public ScenarioHandler scenarioHandler;
	public GenericActionHandler actionHandler;
	public GameTimeTicks gametime;
	public MultipleRemaining energy;
	public MultipleRemaining milesFromSafety;
	public MultipleRemaining milesTraveled;
	
	public MultipleRemaining legInjury;
	public MultipleRemaining ribCageInjury;
	public MultipleRemaining walkingStick;
	public MultipleRemaining almostBrokeMyLeg;
	
	public CalculateTravelSpeed travelSpeed;
	
	/// <summary>
	/// Minimum energy count for fast travel and climbing; it only gates the move, and nothing here
	/// spends it.
	/// </summary>
	public int energyNeededToTravelFast = 400;
	public int oddsOfInjuringLegWhileMovingExhausted = 20;
	/// <summary>
	/// Percent chance per move in total darkness of getting lost; the location still changes, but
	/// no miles are counted.
	/// </summary>
	public int oddsOfGettingLostAtNight = 50;
	
	Scenario GetCurrentScenario()
	{
		return scenarioHandler.GetCurrentScenario();
	}

	public ScenarioLocation currentLocation
	{
		get { return GetCurrentLocation(); }
	}

	public ScenarioLocation GetCurrentLocation()
	{
		// Returns null instead of throwing when no scenario is active, so the Has helpers below
		// return false.
		if (GetCurrentScenario() == null)
		{
			return null;
		}
		return GetCurrentScenario().currentLocation;
	}

	public bool HasCurrentLocation()
	{
		return GetCurrentLocation() != null;
	}

	public bool GetCurrentLocationHasDryGround()
	{
		return HasCurrentLocation() && GetCurrentLocation().hasDryGround;
	}

	public bool GetCurrentLocationHasWood()
	{
		return HasCurrentLocation() && GetCurrentLocation().hasWood;
	}
	
	// minutes to walk the location's miles at the survivor's speed in miles per hour
	public int GetWalkTimeEstimate(ScenarioLocation location)
	{
		// Multiplying before the integer division keeps precision: 3 miles at speed 2 gives one
		// and a half hours of minutes, truncated, instead of a single hour.
		return location.GetCloserToSafetyMiles() * GameTimeTicks.MINUTES_PER_HOUR / travelSpeed.GetTravelSpeed();
	}
	
	public void MoveNormalSpeedToNextLocation()
	{
		Messenger.Broadcast("WalkToNextLocation");
		
		// The location changes before the darkness roll, so both messages name the new location.
		GetCurrentScenario().MoveToRandomLocation();
		string energyConsumed="";
		
		// The lost branch skips UpdateMilesTraveled, so the completion check below can only fire
		// if milesFromSafety was already empty.
		if(gametime.IsTotalDarkness() && Random.Range(1, 100) <= oddsOfGettingLostAtNight)
		{
			actionHandler.ShowActionUI("WALKING"+GetWalkingExhaustedText(), "Uh... in this darkness I'm not sure about directions any more. I'm now at "+GetCurrentScenario().GetCurrentLocationName().ToUpper()+". "+energyConsumed, 240);	
		}
		else
		{	
			int modifiedMilesTraveled = UpdateMilesTraveled();
			actionHandler.ShowActionUI("WALKING"+GetWalkingExhaustedText(), "After walking for "+modifiedMilesTraveled+" MILES"+GetLegInjuryText()+" I'm at "+GetCurrentScenario().GetCurrentLocationName().ToUpper()+". "+energyConsumed, 240);	
			
		}
		
		CompleteMoveToNextLocation();
	}
	
	public void MoveFastToNextLocation()
	{
		// Energy is compared with less-than, so exactly energyNeededToTravelFast is enough.
		if(energy.GetRemainingCount() < energyNeededToTravelFast)
		{
			actionHandler.ShowNotification("I don't have the ENERGY to travel fast. (Requires "+energyNeededToTravelFast+" CAL)");
			return;
		}
		
		Messenger.Broadcast("FastWalkToNextLocation");
		
		GetCurrentScenario().MoveToRandomLocation();
		string energyConsumed="";
		
		if(gametime.IsTotalDarkness() && Random.Range(1, 100) <= oddsOfGettingLostAtNight)
		{
			actionHandler.ShowActionUI("WALKING"+GetWalkingExhaustedText(), "Uh... looks like I've been walking wrong way in the darkness. I'm now at "+GetCurrentScenario().GetCurrentLocationName().ToUpper()+". "+energyConsumed, 120);	
		}
		else
		{	
			int modifiedMilesTraveled = UpdateMilesTraveled();
			actionHandler.ShowActionUI("WALKING"+GetWalkingExhaustedText(), "After walking for "+modifiedMilesTraveled+" MILES"+GetLegInjuryText()+"  I'm at "+GetCurrentScenario().GetCurrentLocationName().ToUpper()+". "+energyConsumed, 120);	
		}

		// Sent after the outcome message, in addition to FastWalkToNextLocation sent before the
		// move.
		Messenger.Broadcast("CompletedFastTravel");
		
		CompleteMoveToNextLocation();
	}
	
	public void ClimbToNextLocation()
	{
		// Uses the same energy threshold, broadcasts and messages as MoveFastToNextLocation.
		if(energy.GetRemainingCount() < energyNeededToTravelFast)
		{
			actionHandler.ShowNotification("I don't have the ENERGY to travel fast. (Requires "+energyNeededToTravelFast+" CAL)");
			return;
		}
		
		Messenger.Broadcast("FastWalkToNextLocation");
		
		GetCurrentScenario().MoveToRandomLocation();
		string energyConsumed="";
		
		if(gametime.IsTotalDarkness() && Random.Range(1, 100) <= oddsOfGettingLostAtNight)
		{
			actionHandler.ShowActionUI("WALKING"+GetWalkingExhaustedText(), "Uh... looks like I've been walking wrong way in the darkness. I'm now at "+GetCurrentScenario().GetCurrentLocationName().ToUpper()+". "+energyConsumed, 120);	
		}
		else
		{	
			int modifiedMilesTraveled = UpdateMilesTraveled();
			actionHandler.ShowActionUI("WALKING"+GetWalkingExhaustedText(), "After walking for "+modifiedMilesTraveled+" MILES"+GetLegInjuryText()+"  I'm at "+GetCurrentScenario().GetCurrentLocationName().ToUpper()+". "+energyConsumed, 120);	
		}

		Messenger.Broadcast("CompletedFastTravel");
		
		CompleteMoveToNextLocation();
	}
	
	int GetTerrainModifier()
	{
		// Integer Random.Range excludes the upper bound, giving -1, 0 or +1.
		return Random.Range(-1, 2);
	}
	
	string GetWalkingExhaustedText()
	{
		if(energy.IsLow())
		{
			return string.Empty;
		}
		
		return string.Empty;
	}

	int UpdateMilesTraveled()
	{
		// With no conditions and the walking stick, the best case is 7 + 1 + 1 = 9 miles. With low
		// energy, no stick and terrain 0, the result is 7 - 4 = 3.
		int baseModifiedMilesTraveled = 7;
				
		// A leg injury replaces the base with 2 instead of subtracting from it, so the walking
		// stick still adds 1 on top.
		if(legInjury.HasOneOrMoreRemaining()){baseModifiedMilesTraveled = 2;}
		if(walkingStick.HasOneOrMoreRemaining()){baseModifiedMilesTraveled += 1;}
		
		int terrainModifier = GetTerrainModifier();
		baseModifiedMilesTraveled+=terrainModifier;
		
		if(ribCageInjury.HasOneOrMoreRemaining()){baseModifiedMilesTraveled-=2;}	
		if(energy.IsLow()){baseModifiedMilesTraveled -= 4;}
		
		// Keeps every counted move at one mile or more: leg injury 2, terrain -1 and rib injury -2
		// give -1, which is raised to 1.
		if(baseModifiedMilesTraveled <= 1)
		{
			baseModifiedMilesTraveled = 1;
		}
		
		// The same amount goes to all three counters; the great-location counter is reached
		// through the scenario handler's AIDirector.
		milesTraveled.IncreaseRemainingCount(baseModifiedMilesTraveled);
		milesFromSafety.ReduceRemainingCountBy(baseModifiedMilesTraveled);
		scenarioHandler.AIDirector.milesToGreatLocation.ReduceRemainingCountBy(baseModifiedMilesTraveled);
		return baseModifiedMilesTraveled;
	}
	
	void CompleteMoveToNextLocation()
	{		
		// Checked after every move, including a lost one, once UpdateMilesTraveled has had its
		// chance to bring the distance to zero.
		if(milesFromSafety.HasNothingRemaining())
		{
			Messenger.Broadcast("EventSurvivedGameByTravelingToSafety");
		}
	}
	
	bool HasLegInjury()
	{
		if(legInjury.HasNothingRemaining())
		{
			return false;
		}
		
		return true;
	}
	
	string GetLegInjuryText()
	{
		if(HasLegInjury())
		{
			return " with an injured leg";
		}
		
		return string.Empty;
	}
}
