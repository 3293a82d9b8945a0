/*
 * Listens for its unlock event only while enabled and marks itself completed when that event
 * arrives. SetCompleted sets the flag directly, and GetUniqueId derives a key from the object's
 * name.
 */
using UnityEngine;

// one achievement: completed when its unlock event is broadcast
public class Achievement : MonoBehaviour {

	public string achievementTitle;
	public string achievementDescription;
	public string unlockEventToListen;

	private bool isCompleted;

	void OnEnable()
	{
		Messenger.AddListener(unlockEventToListen, OnUnlocked);
	}

	void OnDisable()
	{
		Messenger.RemoveListener(unlockEventToListen, OnUnlocked);
	}

	void OnUnlocked()
	{
		isCompleted = true;
	}

	public string GetUniqueId()
	{
		// Spaces become underscores, so "First Hunt" gives "First_Hunt".
		return gameObject.name.Replace(" ", "_");
	}

	public bool IsCompleted()
	{
		return isCompleted;
	}

	public void SetCompleted(bool completed)
	{
		isCompleted = completed;
	}
}
