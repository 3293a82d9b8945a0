/*
 * Holds which wound to produce and a random amount to raise its severity by, for callers to apply.
 */
using UnityEngine;

public class ProduceWound : MonoBehaviour
{
	public MultipleRemaining woundToProduce;

	public int increaseWoundSeverityByMin = 6;

	public int increaseWoundSeverityByMax = 12;

	public MultipleRemaining GetWoundToProduce()
	{
		return woundToProduce;
	}

	public int GetIncreaseSeverityBy()
	{
		// Unity's int Range excludes its max, so the +1 makes it inclusive: the defaults give 6
		// through 12.
		return Random.Range(increaseWoundSeverityByMin, increaseWoundSeverityByMax + 1);
	}
}
