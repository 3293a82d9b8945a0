/*
 * Listens for "UpdatedCurrentLocation" only while enabled, and holds inspector references to a
 * LocationHandler, a wood bonus object and a CompletedCollectingWood component.
 */
using UnityEngine;

public class CheckIfGoodLocationToCollectWood : MonoBehaviour {




	public LocationHandler locationHandler;

	public GameObject woodBonus;
	
	public CompletedCollectingWood collectWood;
	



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
