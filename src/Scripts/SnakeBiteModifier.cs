/*
 * Drives the snakebite count: each hour an active bite worsens by one, each rest may heal it by
 * two, and Update ends the game once it reaches three.
 */
using UnityEngine;

public class SnakeBiteModifier : MonoBehaviour
{
	public MultipleRemaining snakebite;

	public GameObject snakebiteDeathGO;

	public bool gameover;

	public int oddsOfHealingSnakebite = 30;

	private void OnEnable()
	{
		Messenger.AddListener("HourPassed", OnHourPassed);
		Messenger.AddListener("StartedRestingBriefly", OnRested);
		Messenger.AddListener("StartedResting", OnRested);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("HourPassed", OnHourPassed);
		Messenger.RemoveListener("StartedRestingBriefly", OnRested);
		Messenger.RemoveListener("StartedResting", OnRested);
	}

	private void OnHourPassed()
	{
		if (snakebite.HasOneOrMoreRemaining())
		{
			snakebite.IncreaseRemainingCountByOne();
		}
	}

	private void OnRested()
	{
		// Range(1, 100) yields 1 to 99, so with the default 30 the heal happens on 29 of 99 rolls.
		if (snakebite.HasOneOrMoreRemaining() && Random.Range(1, 100) < oddsOfHealingSnakebite)
		{
			snakebite.ReduceRemainingCountBy(2);
		}
	}

	private void Update()
	{
		// The gameover flag makes the death object and both broadcasts fire once; for example, a
		// bite at 1 reaches 3 after two hours without a heal.
		if (!gameover && snakebite.GetRemainingCount() >= 3)
		{
			gameover = true;
			snakebiteDeathGO.SetActive(true);
			Messenger.Broadcast("eventDeathByVenom");
			Messenger.Broadcast("GameOver");
		}
	}
}
