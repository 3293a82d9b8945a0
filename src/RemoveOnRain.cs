/*
 * Declares a component whose Start and Update callbacks are empty, so it has no behaviour.
 */
using UnityEngine;

public class RemoveOnRain : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
