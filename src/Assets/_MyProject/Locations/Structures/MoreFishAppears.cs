/*
 * At each day start, adds 0 to 2 to a counter if the current location is marked for more fish in
 * the morning. Throws if the location handler or its current location is missing.
 */
using UnityEngine;

public class MoreFishAppears : MonoBehaviour 
{

	public MoveToLocationHandler locationHandler;
	public MultipleRemaining remaining;

	void OnEnable()
	{
		Messenger.AddListener("DayBegins", OnDayBegins );
	}

	void OnDisable()
	{
		Messenger.RemoveListener("DayBegins", OnDayBegins );
	}

	// more structures appear on location when day begins
	void OnDayBegins()
	{
		if ( locationHandler != null )
		{
			if ( locationHandler.HasCurrentLocation() )
			{
				if ( locationHandler.GetCurrentLocation().moreFishAppearsOnMorning )
				{
					// The integer overload excludes the upper bound, so this yields 0, 1 or 2.
					int amount = Random.Range( 0, 3 );
					remaining.IncreaseRemainingCountBy(amount);
				}
			}
			else
			{
				throw new UnityException("location handler CURRENT LOCATION is null when more fish should appear");
			}
		}
		else
		{
			throw new UnityException("location handler is null when more fish should appear");
		}
	}
}
