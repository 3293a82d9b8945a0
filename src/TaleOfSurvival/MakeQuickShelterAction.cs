/*
 * Provides a shelter action method whose body is empty, so calling it has no effect.
 */
using UnityEngine;

public class MakeQuickShelterAction : MonoBehaviour {

	public void MakeQuickieShelter () {
	}
}
