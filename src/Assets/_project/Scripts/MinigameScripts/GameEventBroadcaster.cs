/*
 * Forwards any given event name to Messenger as a parameterless broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEventBroadcaster : MonoBehaviour {

	public void BroadcastGameEventString(string eventName){
		Messenger.Broadcast (eventName);
	}

}
