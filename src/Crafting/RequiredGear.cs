/*
 * Describes one crafting requirement, a gear counter plus the units needed, and builds its labels
 * and craftability check from that counter's object name and remaining count.
 */
using System;
using UnityEngine;

[Serializable]
public class RequiredGear
{
	public MultipleRemaining gear;
	public int amount = 1;


	public MultipleRemaining GetRemaining ()
	{
		return gear;
	}


	public string GetConsumesText ()
	{
		string consumesText = gear.gameObject.name;

		// An amount of 1 shows the bare name; 3 gives "name (3)".
		if (amount > 1)
		{
			consumesText = consumesText + " (" + amount + ")";
		}

		return consumesText;
	}


	public string GetYouHaveText ()
	{
		string youHaveText = gear.gameObject.name;
		string count = gear.GetRemainingCount ().ToString ();
		// Counts above 10 are shown as "10+".
		if (gear.GetRemainingCount () > 10) count = "10+";
		youHaveText = youHaveText + " (" + count + ")";

		return youHaveText;
	}


	bool GetRequiresMultiple ()
	{
		if (amount > 1) return true;

		return false;
	}


	public GameObject GetRequiredGear ()
	{
		return gear.gameObject;
	}


	public int GetRequiredAmount ()
	{
		return amount;
	}


	public bool GetCanBeCrafted ()
	{
		// Craftable when the counter holds at least amount units.
		return gear.HasRemainingAtLeast (GetRequiredAmount ());
	}
}
