/*
 * Adds one to the sibling MultipleRemaining on every "HourPassed" broadcast while this component
 * is enabled; nothing here caps the count.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class WoundGetsWorsePerHour : MonoBehaviour
{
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
		remainingWound.IncreaseRemainingCountByOne();
	}
}
