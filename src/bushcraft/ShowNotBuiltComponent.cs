/*
 * Each frame, sets a component's blueprint and built visuals from its build counters, optionally
 * first checking whether it can be built.
 */
using UnityEngine;

public class ShowNotBuiltComponent : MonoBehaviour {
	public MultipleRemaining hasBeenBuilt;

	public bool checkForCanBeBuilt;
	public MultipleRemaining canBeBuilt;

	public GameObject componentBlueprint;
	public GameObject componentBuilt;


	void Start () {
		
	}

	void Update () {

		if (checkForCanBeBuilt) {
			//if this component requires CHECKING
			if (canBeBuilt.HasNothingRemaining ()) {
				// Only the blueprint is hidden here; componentBuilt keeps whatever state it
				// already had.
				componentBlueprint.SetActive (false);
			} else if (hasBeenBuilt.HasOneOrMoreRemaining ()) {
				componentBlueprint.SetActive (false);
				componentBuilt.SetActive (true);

			} else {
				componentBlueprint.SetActive (true);

			}
		} else {
			//all is pre-checked so we can just draw them
			componentBlueprint.SetActive (true);

			// Without the check, the blueprint stays visible and the built visual follows the
			// build count.
			if (hasBeenBuilt.HasNothingRemaining ()) {
				componentBuilt.SetActive (false);

			} else {
				componentBuilt.SetActive (true);

			}

		}		

	}
}
