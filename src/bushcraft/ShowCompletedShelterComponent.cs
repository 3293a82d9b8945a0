using UnityEngine;

public class ShowCompletedShelterComponent : MonoBehaviour {
	public MultipleRemaining completedShelterComponent;
	public GameObject showGO;


	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
		if (completedShelterComponent.HasOneOrMoreRemaining()) {
			showGO.SetActive(true);
		} else {
			showGO.SetActive (false);
		}

	}
}
