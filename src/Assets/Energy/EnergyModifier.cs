/*
 * Raises and lowers the energy counter found on the same object in response to rest calls and
 * messenger events; OnEnable subscribes each handler and OnDisable removes the same set, so a
 * disabled object stops reacting.
 */
using System;
using UnityEngine;

public class EnergyModifier : MonoBehaviour 
{
	public MultipleRemaining energy;
	public GameDifficulty difficulty;


	void Start() 
	{
		energy = GetComponent<MultipleRemaining> ();
	}


	public void Rest ()
	{
		// Range with ints excludes the maximum, so rnd is 10 to 99 and a rest adds 250 to 339.
		int rnd = UnityEngine.Random.Range (10, 100);

		energy.IncreaseRemainingCount (4 * 60 + rnd);
	}


	public void RestBriefly ()
	{
		energy.IncreaseRemainingCount (4 * 15);
	}


	void OnGameTimeMinutesPassed (int minutes)
	{
		energy.ReduceRemainingCountBy (minutes);
	}


	void OnEnable()
	{
		Messenger<int>.AddListener ("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
		Messenger<int>.AddListener ("AteSomething", OnAteSomething);
		Messenger<int>.AddListener ("DrinkingSafeLiquid", OnDrinkingSomething);
		Messenger.AddListener ("AteSpoiledFood", OnAteSpoiledFood);
		Messenger.AddListener ("DidModerateWork", OnDidModerateWork);
	}


	void OnDisable()
	{
		Messenger<int>.RemoveListener ("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
		Messenger<int>.RemoveListener ("AteSomething", OnAteSomething);
		Messenger<int>.RemoveListener ("DrinkingSafeLiquid", OnDrinkingSomething);
		Messenger.RemoveListener ("AteSpoiledFood", OnAteSpoiledFood);
		Messenger.RemoveListener ("DidModerateWork", OnDidModerateWork);
	}


	/// <summary>
	/// Zero or negative amounts are ignored here, unlike OnAteSomething, which passes any value on.
	/// </summary>
	void OnDrinkingSomething (int receiveCalories)
	{
		if (receiveCalories > 0)
		{
			energy.IncreaseRemainingCount (receiveCalories);
		}
	}


	void OnAteSomething (int receiveCalories)
	{
		energy.IncreaseRemainingCount (receiveCalories);
	}


	void OnAteSpoiledFood ()
	{
		// Caps energy at 100 when above it, otherwise empties it: 250 becomes 100, but 80 drops to
		// 0.
		if (energy.GetRemainingCount () > 100) energy.SetRemainingCountTo (100);
		else energy.SetRemainingCountTo (0);
	}


	void OnDidModerateWork()
	{
		energy.ReduceRemainingCountBy (1);
	}
}
