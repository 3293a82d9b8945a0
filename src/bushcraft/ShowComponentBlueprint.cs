using UnityEngine;

//shows component blueprint on raincatcher etc, when you can afford to build
public class ShowComponentBlueprint : MonoBehaviour {
	public MultipleRemaining canBeBuilt;
	public MultipleRemaining hasBeenBuilt;
	public GameObject componentBlueprint;



	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		// Built takes precedence: once built, the blueprint stays hidden whether or not it is
		// still affordable.
		if (hasBeenBuilt.HasOneOrMoreRemaining()) {
			componentBlueprint.SetActive(false);
		}
		else if (canBeBuilt.HasNothingRemaining()) {
			componentBlueprint.SetActive(false); //dont show blueprint if we cant afford it
		}
		else {
			componentBlueprint.SetActive (true);
		}

	}


}
