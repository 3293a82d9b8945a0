/*
 * Moves counts from empty bottles into safe or unsafe bottle counters, depending on which water
 * source is available. A raincatcher gives safe water for every empty bottle and uses one catcher
 * fill. A puddle gives unsafe water for one bottle and uses up the puddle. The location's own
 * source gives unsafe water for every empty bottle and is not used up. GetLocationHasWaterSource
 * reports whether any of the three sources exists.
 */
using UnityEngine;

public class CollectWaterHandler : MonoBehaviour {

	public ScenarioHandler scenarioHandler;
	public GameDifficulty gamedifficulty;

	public MultipleRemaining filledRainCatcher;
	public MultipleRemaining waterPuddle;
	public MultipleRemaining emptyBottles;
	public MultipleRemaining bottleOfSafeWater;
	public MultipleRemaining bottleofUnsafeWater;

	GenericActionHandler genericActionHandler;

    /// <summary>
    /// The handler is found by tag, so an object tagged GenericActionHandler with that component
    /// must exist when Start runs. Before Start, the field is still null.
    /// </summary>
    public void Start()
    {
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }


    /// <summary>
    /// Checks for empty bottles first, so an empty bottle supply never uses up a catcher fill. One
    /// fill converts every empty bottle, so 3 empty bottles become 3 safe ones.
    /// </summary>
    public void CollectWaterFromRaincatcher(){
		if (emptyBottles.HasNothingRemaining()) {
			genericActionHandler.ShowNotification ("No empty bottles.");
			return;
		}
		
		if (filledRainCatcher.HasOneOrMoreRemaining ()) {
			genericActionHandler.ShowActionUI ("Getting water", "Filled an empty bottle with safe water from a raincatcher.", 0, null);
			filledRainCatcher.ReduceRemainingCountByOne ();
			FillBottlesWithSafeWater ();
		} else {
			genericActionHandler.ShowNotification("There's no water in the raincatcher. I need to wait for the rain.");
		}
	}

	/// <summary>
	/// Moves all empty bottles into the safe count at once: 3 empty bottles become 0 empty and 3
	/// more safe.
	/// </summary>
	void FillBottlesWithSafeWater(){

		int numberOfBottlesToFill = emptyBottles.GetRemainingCount ();
		emptyBottles.ReduceRemainingCountToZero ();
		bottleOfSafeWater.IncreaseRemainingCount(numberOfBottlesToFill);

	}


	/// <summary>
	/// Leaves any other empty bottles untouched.
	/// </summary>
	void FillOneBottleWithUnsafeWater(){
		emptyBottles.ReduceRemainingCountByOne ();
		bottleofUnsafeWater.IncreaseRemainingCountByOne ();
	}

	void FillBottlesWithUnsafeWater(){
		int numberOfBottlesToFill = emptyBottles.GetRemainingCount ();
		emptyBottles.ReduceRemainingCountToZero ();
		bottleofUnsafeWater.IncreaseRemainingCount (numberOfBottlesToFill);
	}

	/// <summary>
	/// Uses the same sources as CollectWater, so a true result means CollectWater finds water
	/// whenever an empty bottle exists.
	/// </summary>
	public bool GetLocationHasWaterSource(){
		if (filledRainCatcher.HasOneOrMoreRemaining ()) {
			return true;
		}

		if (waterPuddle.HasOneOrMoreRemaining ()) {
			return true;
		}

		if (scenarioHandler.GetCurrentLocationHasWaterSource ()) {
			return true;
		}

		return false;
	}


	public void CollectWater(){

		if (emptyBottles.HasNothingRemaining ()) {
			genericActionHandler.ShowActionUI ("No empty bottles", "All my water bottles are already full. I should check my INVENTORY to drink water.", 0, null);
			return;
		}

		// The branch order sets priority: safe raincatcher water comes before a puddle, and a
		// puddle comes before the location's source.
		if (filledRainCatcher.HasOneOrMoreRemaining ()) {
			genericActionHandler.ShowActionUI ("Getting water", "Filled empty bottles with safe water from a raincatcher.", 0, null);
			filledRainCatcher.ReduceRemainingCountByOne ();
			FillBottlesWithSafeWater ();
		} else if (waterPuddle.HasOneOrMoreRemaining ()) {
			genericActionHandler.ShowActionUI ("Getting water", "Filled an empty bottle with water. There's no more water left in the puddle.", 0, null);
			waterPuddle.ReduceRemainingCountByOne ();
			FillOneBottleWithUnsafeWater ();
		} else if (scenarioHandler.GetCurrentLocationHasWaterSource()) {
			genericActionHandler.ShowActionUI("Getting water","Filled empty bottles with unsafe water.", 0, null);
			FillBottlesWithUnsafeWater ();
		} else {
			genericActionHandler.ShowActionUI ("No water source", "There's no water source around here.", 0, null);
		}
	}
}
