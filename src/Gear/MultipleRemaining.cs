/*
 * Tracks an item's unit count, capped at remainingMax, and derives space, low/high and name
 * answers from it. Every count change ends in UpdateParent, which reparents the object by whether
 * anything remains and can broadcast a Messenger event. Increases and reductions also send
 * optional events when the count leaves or reaches zero.
 */
using System;
using UnityEngine;

public class MultipleRemaining : MonoBehaviour 
{
	//Attributes
	[Header ("-- low value --")]
	public int lowValue;
	[Header ("-- high value --")]
	public int highValue = 10;
	[Header ("-- remaining count etc --")]
	public int remainingCount;
	public int takesSpace;
	public int takesAdditionalSpacePerRemaining;
	public int takesAdditionalSpacePerRemainingThree;
	public int increasesCarryingSpace;
	//Notifications
	[Header ("-- notifications --")]
	public bool NotifyAfterParentUpdate;
	public string NotifyAfterParentUpdateEvent = string.Empty;
	public bool NotifyAfterIncreaseFromZeroToMore;
	public string NotifyAfterIncreaseFromZeroToMoreEvent = string.Empty;
	public bool notifyAfterUsesLastOne;
	public string notifyAfterUsesLastOneEvent = string.Empty;
	public Transform parentAfterLastRemainingUsed;
	public Transform parentAfterIncrease;
	public int remainingMax = 10;
	[Header ("-- inventory tabs --")]
	public bool foodTab;
	public bool waterTab;
	public bool gearTab;
	public bool woodTab;
	public bool allTab;
	public bool wildTab;
	[Header ("after crafting")]
	public int initialRemainingCountAfterCrafting = 1;


	//Unique ID system

	public string GetUniqueId ()
	{
		// Spaces become underscores, e.g. "Wood Log" gives "Wood_Log"; objects with the same name
		// share an id.
		return gameObject.name.Replace (" ", "_");
	}


	//Low value system

	public bool IsLow ()
	{
		// With the default lowValue 0, only an empty or negative count counts as low.
		if (remainingCount <= lowValue) return true;

		return false;
	}


	public bool IsHigh ()
	{
		return remainingCount >= highValue;
	}


	public bool IsNotLow ()
	{
		return !IsLow ();
	}


	// STANDARD MAIN CODE

	void Start ()
	{
	}


	// FUNCTIONS

	void NotifyIncreasedFromZeroToMore ()
	{
		if (NotifyAfterIncreaseFromZeroToMore) Messenger.Broadcast (NotifyAfterIncreaseFromZeroToMoreEvent);
	}


	public void SetMaxRemainingCountTo (int value)
	{
		remainingMax = value;
		// Lowering the max below the current count trims the count through SetRemainingCountTo,
		// which also reparents.
		if (GetRemainingCount () > GetRemainingMax ()) SetRemainingCountTo (GetRemainingMax ());
	}


	public int GetInitialRemainingCount ()
	{
		return initialRemainingCountAfterCrafting;
	}


	public bool HasMoreThanHalfRemaining ()
	{
		// Integer halving: a max of 10 needs 6 or more, a max of 5 needs 3 or more.
		if (GetRemainingCount () > GetRemainingMax () / 2) return true;

		return false;
	}


	public int GetRemainingMax ()
	{
		return remainingMax;
	}


	public int GetTakesTotalSpace ()
	{
		// Integer math, multiplying before dividing: takesSpace 2, per-unit 1, per-three 3 and
		// count 4 give 2 + 4 + 12/3 = 10. Negative settings can pull the total below zero, which
		// is floored at 0.
		int total = takesSpace + takesAdditionalSpacePerRemaining * GetRemainingCount () + takesAdditionalSpacePerRemainingThree * GetRemainingCount () / 3;
		if (total < 0) total = 0;
		return total;
	}


	public int GetWeight ()
	{
		return GetTakesTotalSpace ();
	}


	public int GetWeightOfOne ()
	{
		// Same formula for a count of one, but without the zero floor; per-three values under 3
		// add nothing.
		return takesSpace + takesAdditionalSpacePerRemaining + takesAdditionalSpacePerRemainingThree / 3;
	}


	// from the item's NameAndInformation where it has one, else the object's name
	public string GetItemName ()
	{
		NameAndInformation information = GetComponent<NameAndInformation> ();
		if (information != null) return information.GetItemName ();
		return gameObject.name;
	}


	public string GetItemDescription ()
	{
		NameAndInformation information = GetComponent<NameAndInformation> ();
		if (information != null) return information.GetDescription ();
		// Falls back to the object's name, not an empty string.
		return gameObject.name;
	}


	public int GetIncreasesCarryingSpaceIfSomethingRemaining ()
	{
		// The bonus space applies only while the count is positive.
		if (HasNothingRemaining ()) return 0;
		return increasesCarryingSpace;
	}


	public int GetRemainingCount()
	{return remainingCount;}


	public bool HasOnlyOneRemaining ()
	{
		if (GetRemainingCount () == 1) return true;
		return false;
	}


	public bool HasRemainingAtLeast (int thisMany)
	{
		if (GetRemainingCount () >= thisMany) return true;

		return false;
	}


	public bool HasOneOrMoreRemaining ()
	{
		if (GetRemainingCount () == 0) return false;

		return true;
	}


	public void IncreaseRemainingCount(int modifier)
	{
		// Fires before the count changes, so listeners still see zero.
		if (remainingCount == 0 && modifier > 0) NotifyIncreasedFromZeroToMore ();
		bool hadOneOrMoreRemaining = HasOneOrMoreRemaining ();

		remainingCount = remainingCount + modifier;

		// A negative modifier can empty the stack here, which sends the last-one event just as a
		// reduction would.
		if (hadOneOrMoreRemaining && HasNothingRemaining () && notifyAfterUsesLastOne) Messenger.Broadcast (notifyAfterUsesLastOneEvent, MessengerMode.DONT_REQUIRE_LISTENER);

		// Clamps after the events: at 9 of 10, adding 3 yields 10.
		if (remainingCount > remainingMax) remainingCount = remainingMax;
		if (remainingCount < 0) remainingCount = 0;
		UpdateParent ();
	}


	public void SetRemainingCountTo (int value)
	{
		remainingCount = value;
		// Only the upper bound is enforced here, and no zero or last-one events fire.
		if (remainingCount > remainingMax) remainingCount = remainingMax;
		UpdateParent ();
	}



	public bool HasNothingRemaining ()
	{
		if (remainingCount <= 0) return true;

		return false;
	}


	public void SetupParent ()
	{
		if (remainingCount > 0) transform.parent = parentAfterIncrease;
		else transform.parent = parentAfterLastRemainingUsed;
	}


	void UpdateParent ()
	{
		// Moves the object under parentAfterIncrease while anything remains, otherwise under
		// parentAfterLastRemainingUsed.
		if (remainingCount > 0) transform.parent = parentAfterIncrease;
		else transform.parent = parentAfterLastRemainingUsed;

		if (NotifyAfterParentUpdate) Messenger.Broadcast (NotifyAfterParentUpdateEvent);
	}


	public void ReduceRemainingCountBy (int value)
	{
		bool hadOneOrMoreRemaining = HasOneOrMoreRemaining ();
		remainingCount = remainingCount - value;

		if (remainingCount < 0) remainingCount = 0;

		// Broadcasts only on the step from some to none, without requiring a listener.
		if (hadOneOrMoreRemaining && HasNothingRemaining () && notifyAfterUsesLastOne) Messenger.Broadcast (notifyAfterUsesLastOneEvent, MessengerMode.DONT_REQUIRE_LISTENER);
		UpdateParent ();
	}


	public void ReduceRemainingCountByOne ()
	{
		ReduceRemainingCountBy (1);
	}


	public void IncreaseRemainingCountBy (int value)
	{
		IncreaseRemainingCount (value);
	}


	public void IncreaseRemainingCountByOne ()
	{
		IncreaseRemainingCount (1);
	}


	public void ReduceRemainingCountToZero ()
	{
		// Skips the last-one event that ReduceRemainingCountBy would send.
		remainingCount = 0;
		UpdateParent ();
	}


	public bool ReachedMaxRemaining ()
	{
		// Exact equality; the increase paths and SetMaxRemainingCountTo clamp the count to the
		// max.
		if (remainingCount == remainingMax) return true;

		return false;
	}
}
