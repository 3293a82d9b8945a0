/*
 * Each hour this rolls a chance to add one to the assigned produceInfection counter.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class WoundInfection : MonoBehaviour
{
	public int oddsOfInfectionPerHour = 3;

	public MultipleRemaining produceInfection;

	private MultipleRemaining remainingWound;

	private void Awake()
	{
		remainingWound = gameObject.GetComponent<MultipleRemaining>();
	}

	private void OnEnable()
	{
		Messenger.AddListener("HourPassed", OnHourPassed);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("HourPassed", OnHourPassed);
	}

	private void OnHourPassed()
	{
		// Range(0, 100) gives 0 to 99, so the default of 3 infects on rolls 0, 1 and 2, a 3 in 100
		// chance each hour.
		int roll = Random.Range(0, 100);
		if (roll < oddsOfInfectionPerHour)
		{
			produceInfection.IncreaseRemainingCountByOne();
		}
	}
}
