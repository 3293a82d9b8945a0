/*
 * Reports whether any shelter exists by checking that sheltersBuilt has at least one child
 * transform.
 */
using UnityEngine;

public class ShelterHandler : MonoBehaviour {
	public Transform sheltersBuilt;

	public bool HasNotBuiltShelter(){
		return !HasBuiltShelter ();
	}
	public bool HasBuiltShelter(){
		if (sheltersBuilt.childCount > 0) {
			return true;
		}
		return false;
	}
	

}
