/*
 * Describes what eating an item gives: fixed calories and thirst reduction, an optional eating
 * sound, and an optional item whose count rises by one once eating is completed.
 */
using UnityEngine;

public class CanBeEaten : MonoBehaviour 
{
	public AudioClip eatingClip;
	public int receiveCalories;
	public int reduceThirstBy;
	public MultipleRemaining produceAfterEatingCompleted;

	public int GetReceiveCalories ()
	{
		return receiveCalories;
	}

	public int GetReduceThirstBy ()
	{
		return reduceThirstBy;
	}

	public void ProduceGearAfterEatingCompleted ()
	{
		if (produceAfterEatingCompleted != null) produceAfterEatingCompleted.IncreaseRemainingCountByOne ();
	}
}
