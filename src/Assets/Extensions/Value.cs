/*
 * Holds an integer kept within minValue and maxValue; every change, including the starting value
 * applied in Start, goes through SetCurrentValue's clamp.
 */
using UnityEngine;

public class Value : MonoBehaviour 
{
	public int startingValue;
	public int currentValue;
	public int minValue;
	public int maxValue = 100;


	void Start() 
	{
		SetCurrentValue (startingValue);
	}


	public void SetCurrentValue (int value)
	{
		currentValue = value;

		// The minimum is checked first, so if minValue exceeds maxValue the result is maxValue;
		// with 0..100, setting 130 gives 100.
		if (currentValue < minValue) currentValue = minValue;
		if (currentValue > maxValue) currentValue = maxValue;
	}


	public int GetCurrentValue ()
	{
		return currentValue;
	}


	public void IncreaseValueByOne ()
	{
		SetCurrentValue (currentValue + 1);
	}
	

	public void ModifyValue (int modifier)
	{
		SetCurrentValue (currentValue + modifier);
	}
	

	public void ReduceValueByOne ()
	{
		SetCurrentValue (currentValue - 1);
	}
}
