/*
 * Each hour lowers an active bleedingWound by one, and in the hour it reaches zero, shows a
 * "Bleeding stopped" screen through the action handler.
 */
using UnityEngine;

public class StopBleeding : MonoBehaviour
{
	public MultipleRemaining bleedingWound;

	public GenericActionHandler actionHandler;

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
		// Checking before reducing means a wound already at zero doesn't show the screen again.
		if (bleedingWound.HasOneOrMoreRemaining())
		{
			bleedingWound.ReduceRemainingCountByOne();
			if (bleedingWound.HasNothingRemaining())
			{
				actionHandler.ShowFailScreen("Bleeding stopped", null);
			}
		}
	}
}
