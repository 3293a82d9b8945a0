using UnityEngine;

public class ShowIfNight : MonoBehaviour {
	public GameTimeTicks gametime;
	public GameObject showGO;

	public Transform builtSheltersTransform;

	bool HasShelter(){
		//if no children, false
		if (builtSheltersTransform.childCount > 0) {
			return true;
		}

		return false;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shown only at night when no shelter is built. Any child under builtSheltersTransform
		// counts as a shelter.
		if (gametime.IsNight ()) {
			if (HasShelter ()) {
				showGO.SetActive (false);
			} else {
				showGO.SetActive (true);
			}
		} else {
			showGO.SetActive (false);
		}
	}
}
