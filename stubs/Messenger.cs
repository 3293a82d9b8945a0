// Stand-in for Messenger, a community event bus (outside code), written anew from its callers: listeners are
// kept per event name and per argument type; a broadcast calls every listener of that name and type. In the
// default mode a broadcast that nobody listens to is reported through Debug.LogWarning and goes on.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg1);

public enum MessengerMode
{
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

static internal class MessengerInternal
{
	internal static readonly Dictionary<(string, Type), Delegate> listeners = new Dictionary<(string, Type), Delegate>();

	internal static void Add(string eventType, Type argument, Delegate handler)
	{
		Delegate d;
		listeners.TryGetValue((eventType, argument), out d);
		listeners[(eventType, argument)] = Delegate.Combine(d, handler);
	}

	internal static void Remove(string eventType, Type argument, Delegate handler)
	{
		Delegate d;
		if (!listeners.TryGetValue((eventType, argument), out d)) return;
		d = Delegate.Remove(d, handler);
		if (d == null) listeners.Remove((eventType, argument));
		else listeners[(eventType, argument)] = d;
	}

	internal static Delegate Get(string eventType, Type argument, MessengerMode mode)
	{
		Delegate d;
		if (!listeners.TryGetValue((eventType, argument), out d) && mode == MessengerMode.REQUIRE_LISTENER)
		{
			// This stub only logs a warning; the community Messenger throws a BroadcastException
			// here instead.
			UnityEngine.Debug.LogWarning("Messenger: nobody listens to " + eventType);
		}
		return d;
	}
}

public static class Messenger
{
	public static void AddListener(string eventType, Callback handler) { MessengerInternal.Add(eventType, typeof(void), handler); }

	public static void RemoveListener(string eventType, Callback handler) { MessengerInternal.Remove(eventType, typeof(void), handler); }

	public static void Broadcast(string eventType) { Broadcast(eventType, MessengerMode.REQUIRE_LISTENER); }

	public static void Broadcast(string eventType, MessengerMode mode)
	{
		Callback callback = MessengerInternal.Get(eventType, typeof(void), mode) as Callback;
		if (callback != null) callback();
	}
}

public static class Messenger<T>
{
	public static void AddListener(string eventType, Callback<T> handler) { MessengerInternal.Add(eventType, typeof(T), handler); }

	public static void RemoveListener(string eventType, Callback<T> handler) { MessengerInternal.Remove(eventType, typeof(T), handler); }

	public static void Broadcast(string eventType, T arg1)
	{
		Callback<T> callback = MessengerInternal.Get(eventType, typeof(T), MessengerMode.REQUIRE_LISTENER) as Callback<T>;
		if (callback != null) callback(arg1);
	}
}
