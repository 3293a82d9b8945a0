/*
 * Use broadcasts the configured Messenger event; Start logs an error while that event name is
 * still the default placeholder.
 */
using UnityEngine;

public class CanBeUsed : MonoBehaviour 
{
	public string useVerb = "USE";
	public string eventToBroadcast = "canBeUsedForSomethingEvent";


	void Start ()
	{
		if (eventToBroadcast == "canBeUsedForSomethingEvent") Debug.LogError (gameObject.name + " STILL HAS canBeUsedForSomethingEvent, CHANGE IT!");
	}


	public string GetUseVerb ()
	{
		return useVerb;
	}


	public void Use ()
	{
		Messenger.Broadcast (eventToBroadcast);
	}
}
