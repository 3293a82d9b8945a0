/*
 * Each "HourPassed" message sets the assigned otherWound count to otherWoundSeverity, which
 * defaults to 24.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class ProduceOtherWound : MonoBehaviour
{
	public int otherWoundSeverity = 24;

	public MultipleRemaining otherWound;

	private MultipleRemaining remainingWound;

	private void Start()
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
		// This assigns an absolute value, so with the default the count sits at 24 after each hour
		// instead of growing.
		otherWound.SetRemainingCountTo(otherWoundSeverity);
	}
}
