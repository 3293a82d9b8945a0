/*
 * Counts HourPassed events while enabled and, each time the countdown hits zero with items
 * present, moves one unit from the sibling MultipleRemaining stack into producesPrefab. Start
 * fetches that stack and sets the timer, so it has to run before the first event.
 */
using UnityEngine;

public class TimeDestroys : MonoBehaviour 
{
	public int initialHoursBeforeDestroyed = 4;
	public int hoursBeforeDestroyed;
	public bool useDecayText;
	public string labelBeforeDestroying = string.Empty;

	public MultipleRemaining producesPrefab;
	MultipleRemaining multipleRemaining;


	void OnEnable()
	{
		Messenger.AddListener ("HourPassed", OnHourPassed);
	}


	void OnDisable()
	{
		Messenger.RemoveListener ("HourPassed", OnHourPassed);
	}


	void OnHourPassed ()
	{
		// An empty stack resets the countdown, so hours only accumulate while something remains.
		if (multipleRemaining.HasOneOrMoreRemaining ()) DecreaseHoursBeforeDestroyed ();
		else hoursBeforeDestroyed = initialHoursBeforeDestroyed;
	}


	void Start() 
	{
		multipleRemaining = gameObject.GetComponent <MultipleRemaining> ();
		hoursBeforeDestroyed = initialHoursBeforeDestroyed;
	}


	void DecreaseHoursBeforeDestroyed ()
	{
		if (multipleRemaining.GetRemainingCount () == 0) hoursBeforeDestroyed = initialHoursBeforeDestroyed;
		else
		{
			hoursBeforeDestroyed = hoursBeforeDestroyed - 1;

			// With initialHoursBeforeDestroyed 4, the fourth consecutive hour with items converts
			// one unit and restarts the countdown at 4.
			if (hoursBeforeDestroyed == 0) 
			{
				multipleRemaining.ReduceRemainingCountByOne ();
				producesPrefab.IncreaseRemainingCountByOne ();
				hoursBeforeDestroyed = initialHoursBeforeDestroyed;
			}
		}
	}


	public bool GetUseDecayText ()
	{
		return useDecayText;
	}


	public int GetHoursBeforeDestroyed()
	{
		return hoursBeforeDestroyed;
	}


	public string GetLabelBeforeDestroying()
	{
		return labelBeforeDestroying;
	}
}
