/*
 * Declares a component whose Start and Update callbacks are both empty, so it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalAchievementHandler : MonoBehaviour {

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
}
