/*
 * While enabled, listens for CampfireStoppedBurning and then empties the sibling MultipleRemaining
 * stack.
 */
using UnityEngine;

public class DestroyWhenCampfireStopsBurning : MonoBehaviour 
{
	MultipleRemaining remaining;
	public Transform firecraftParent;
	public Transform objectPool;


	void Start () 
	{
		remaining = gameObject.GetComponent <MultipleRemaining> ();
	}


	void OnEnable ()
	{
		Messenger.AddListener ("CampfireStoppedBurning", OnCampfireStoppedBurning);
	}


	void OnDisable ()
	{
		Messenger.RemoveListener ("CampfireStoppedBurning", OnCampfireStoppedBurning);
	}


	void OnCampfireStoppedBurning ()
	{
		remaining.ReduceRemainingCountToZero ();
		// Runs after the emptying, so it overrides the parentAfterLastRemainingUsed placement that
		// ReduceRemainingCountToZero just applied.
		gameObject.transform.parent = objectPool;
	}
}
