/*
 * On each NightBegins message, adjusts the days-without-food counter from the calories counter.
 * Empty calories add one day, high calories remove seven, and low calories change nothing.
 */
using UnityEngine;

public class DaysWithoutFoodHandler : MonoBehaviour 
{
	public MultipleRemaining calories;
	public MultipleRemaining daysWithoutFood;


	void OnEnable()
	{
		Messenger.AddListener("NightBegins", OnNightBegins );
	}

	void OnDisable()
	{
		Messenger.RemoveListener("NightBegins", OnNightBegins );
	}

	void OnNightBegins()
	{
		if ( calories.HasNothingRemaining())
		{
			daysWithoutFood.IncreaseRemainingCountByOne();
		}
		else if ( calories.IsLow())
		{

		}
		else if ( calories.IsHigh())
		{
			daysWithoutFood.ReduceRemainingCountBy(7);
		}
	}

}
