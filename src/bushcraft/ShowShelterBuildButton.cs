/*
 * Each frame, hides the enter-shelter button only when the shelter can't be built and doesn't
 * already exist; otherwise shows it.
 */
using UnityEngine;

public class ShowShelterBuildButton : MonoBehaviour {
	public MultipleRemaining canBuildShelter;
	public MultipleRemaining shelterRemaining;
	public GameObject enterShelterButtonGO;


	// Update is called once per frame
	void Update () {
		if (canBuildShelter.HasNothingRemaining() && shelterRemaining.HasNothingRemaining()) {
			enterShelterButtonGO.SetActive(false);
			return;
		} else {
			enterShelterButtonGO.SetActive(true);
		}
	}
}
