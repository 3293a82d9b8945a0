/*
 * Registers for the "UpdatedCurrentLocation" message only while enabled, removes the listener on
 * disable, and holds an inspector-assigned LocationHandler.
 */
using UnityEngine;

public class CheckIfThereIsFishInCurrentLocation : MonoBehaviour {

	public LocationHandler locationHandler;



	void OnEnable()
	{
		Messenger.AddListener("UpdatedCurrentLocation" , OnUpdatedCurrentLocation );
	}
	void OnDisable()
	{
		Messenger.RemoveListener("UpdatedCurrentLocation" , OnUpdatedCurrentLocation );
	}
	
	
	void OnUpdatedCurrentLocation()
	{

	}
}
