/*
 * Lowers the sibling MultipleRemaining count by sleepingHeals each time "StartedSleeping" is
 * broadcast while this component is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class HealWhenSleeping : MonoBehaviour
{
	/// <summary>
	/// Amount removed for each sleep; it defaults to 12 and can be changed in the Inspector.
	/// </summary>
	public int sleepingHeals = 12;

	private MultipleRemaining remaining;

	private void Awake()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	private void OnEnable()
	{
		Messenger.AddListener("StartedSleeping", OnStartedSleeping);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("StartedSleeping", OnStartedSleeping);
	}

	private void OnStartedSleeping()
	{
		remaining.ReduceRemainingCountBy(sleepingHeals);
	}
}
