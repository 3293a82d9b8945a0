using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class HealWhenResting : MonoBehaviour
{
	private MultipleRemaining remaining;

	private void Awake()
	{
		remaining = base.gameObject.GetComponent<MultipleRemaining>();
	}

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
