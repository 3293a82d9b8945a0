/*
 * Lowers the sibling MultipleRemaining count by one each time "StartedResting" is broadcast while
 * this component is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class HealWhenResting : MonoBehaviour
{
	private MultipleRemaining remaining;

	private void Awake()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps a disabled component from reacting.
	/// </summary>
	private void OnEnable()
	{
		Messenger.AddListener("StartedResting", OnStartedResting);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("StartedResting", OnStartedResting);
	}

	private void OnStartedResting()
	{
		remaining.ReduceRemainingCountByOne();
	}
}
