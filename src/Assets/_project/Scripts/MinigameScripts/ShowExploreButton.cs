/*
 * Every frame, shows the explore button while this location's explore counter has anything
 * remaining, and hides it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowExploreButton : MonoBehaviour {
	public MultipleRemaining exploreActionsAvailableInThisLocation;
	public GameObject exploreGO;
	public GameObject huntingGO;

	void Start () {		
	
	}

	void Update () {

		if (exploreActionsAvailableInThisLocation.HasNothingRemaining ()) {	
			exploreGO.SetActive(false);
		} else {
			exploreGO.SetActive(true);
		}

	}

	
}
