/*
 * Component whose Start and Update hooks are empty, so it does nothing.
 */
using UnityEngine;

public class EndGameWhenConditionDropsZero : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{
	
	}
}
