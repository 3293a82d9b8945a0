// Stands in for the PlayMaker state machine (an editor add-on) that a scene held: once the scene has started
// it does that state machine's part, and again on each event it listened to.
using System;
using System.Collections.Generic;

public class SceneFsm : PlayMakerFSM
{
	public Action started;
	readonly List<KeyValuePair<string, Callback>> events = new List<KeyValuePair<string, Callback>>();

	public void On(string eventName, Callback action)
	{
		events.Add(new KeyValuePair<string, Callback>(eventName, action));
	}

	void Start()
	{
		if (started != null) started();
	}

	void OnEnable()
	{
		foreach (KeyValuePair<string, Callback> e in events) Messenger.AddListener(e.Key, e.Value);
	}

	void OnDisable()
	{
		foreach (KeyValuePair<string, Callback> e in events) Messenger.RemoveListener(e.Key, e.Value);
	}
}
