/*
 * Adjusts the survivor condition counter in response to Messenger events while the component is
 * enabled. Spoiled food and spoiled water lower it by fixed amounts. Resting, sleeping and
 * recovering from passing out raise it, and each new day lowers it, with a high or low energy
 * counter adding a bonus or an extra loss. On every game-time tick it also drains one point of
 * condition per minute while the snakebite counter has anything left.
 */
using UnityEngine;

// modifies survivor condition and snake bite survivor condition effect 
public class ConditionModifier : MonoBehaviour 
{
	public MultipleRemaining survivorCondition;
	public SmallNotificationHandler notificationHandler;

	public MultipleRemaining snakebite;
	public MultipleRemaining energy;

	/// <summary>
	/// Each listener added here has a matching removal in OnDisable; a handler without its pair
	/// would stay subscribed after the object is disabled.
	/// </summary>
	void OnEnable()
	{
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed );
		Messenger.AddListener("DayBegins", OnDayBegins);
		Messenger.AddListener("StartedRestingBriefly", OnStartedRestingOneHour );
		Messenger.AddListener("StartedResting", OnStartedResting );
		Messenger.AddListener("StartedSleeping", OnStartedSleeping );
		Messenger.AddListener("RecoveredFromPassingOut", OnRecoveredFromPassingOut );

		Messenger.AddListener("AteSpoiledFood", OnAteSpoiledFood );
		Messenger.AddListener("DrinkingSpoiledWater", OnDrinkingSpoiledWater );
	}

	void OnDisable()
	{
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed );
		Messenger.RemoveListener("DayBegins", OnDayBegins);
		Messenger.RemoveListener("StartedRestingBriefly", OnStartedRestingOneHour );
		Messenger.RemoveListener("StartedResting", OnStartedResting );
		Messenger.RemoveListener("StartedSleeping", OnStartedSleeping );
		Messenger.RemoveListener("RecoveredFromPassingOut", OnRecoveredFromPassingOut );
		Messenger.RemoveListener("AteSpoiledFood", OnAteSpoiledFood );
		Messenger.RemoveListener("DrinkingSpoiledWater", OnDrinkingSpoiledWater );
	}

	void OnAteSpoiledFood()
	{
		survivorCondition.ReduceRemainingCountBy(40);
	}

	void OnDrinkingSpoiledWater()
	{
		survivorCondition.ReduceRemainingCountBy(80);
	}

	void OnRecoveredFromPassingOut()
	{
		survivorCondition.IncreaseRemainingCountBy(1);
	}

	void OnStartedRestingOneHour()
	{
		if ( survivorCondition.IsLow())
		{
			survivorCondition.IncreaseRemainingCountBy(1);
		}
	}

	/// <summary>
	/// Low condition gains the most: low gives 8, high gives 4 and anything else gives 6. High
	/// energy adds 2 more, so a low-condition, high-energy rest gives 10.
	/// </summary>
	void OnStartedResting()
	{
		if ( survivorCondition.IsLow())
		{
			survivorCondition.IncreaseRemainingCountBy(8);
		}
		else if ( survivorCondition.IsHigh() )
		{
			survivorCondition.IncreaseRemainingCountBy(4);
		}
		else
		{
			survivorCondition.IncreaseRemainingCountBy(6);
		}

		if ( energy.IsHigh())
		{
			survivorCondition.IncreaseRemainingCountBy(2);
		}
	}

	void OnStartedSleeping()
	{
		survivorCondition.IncreaseRemainingCountBy(4);

		if ( energy.IsHigh())
		{
			survivorCondition.IncreaseRemainingCountBy(2);
		}
	}

	void OnDayBegins()
	{
		// reduce 1 condition per day at start of the day
		survivorCondition.ReduceRemainingCountBy(1);

		// Low energy makes the daily loss 2 instead of 1.
		if ( energy.IsLow())
		{
			survivorCondition.ReduceRemainingCountBy(1);
		}
	}

	void OnGameTimeMinutesPassed( int minutes )
	{
		UpdateSnakeBite(minutes);
	}

	/// <summary>
	/// Condition drops by the full minute count, so a 30-minute tick with any snakebite left costs
	/// 30 points.
	/// </summary>
	void UpdateSnakeBite( int minutes )
	{
		if ( snakebite.HasOneOrMoreRemaining())
		{
			survivorCondition.ReduceRemainingCountBy(minutes);
		}
	}
}
