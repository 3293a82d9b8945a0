/*
 * Carries drinking data: calories and a hydration value, which GetReducesThirst also returns, plus
 * an optional stack that gains one unit when drinking completes.
 */
using UnityEngine;

public class CanBeDrink : MonoBehaviour 
{
	public AudioClip drinkingClip;
	public int receiveCalories;
	public int customHydrationValue;
	public MultipleRemaining produceAfterDrinkingCompleted;


	public int GetCustomHydrationValue ()
	{
		return customHydrationValue;
	}


	public int GetReducesThirst ()
	{
		return GetCustomHydrationValue ();
	}


	public int GetReceiveCalories ()
	{
		return receiveCalories;
	}


	public void ProduceGearAfterDrinkingCompleted ()
	{
		// A null reference means drinking produces nothing.
		if (produceAfterDrinkingCompleted != null) produceAfterDrinkingCompleted.IncreaseRemainingCountByOne ();
	}
}
