using UnityEngine;

//shows missing item warning on raincatcher etc, when the required gear is missing
public class ShowMissingItemWarning : MonoBehaviour {
	public MultipleRemaining hasbeenBuilt;
	public MultipleRemaining requiresGear;
	public GameObject missingWarningGO;



	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		if (hasbeenBuilt.HasOneOrMoreRemaining ()) {
			missingWarningGO.SetActive (false);
			return;
		}



		if (requiresGear.HasNothingRemaining()) {
			missingWarningGO.SetActive(true);
		} else {
			missingWarningGO.SetActive (false);

		}

	}


}
