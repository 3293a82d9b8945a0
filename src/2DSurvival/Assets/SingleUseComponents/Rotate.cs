using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree per frame about Z; at 60 fps that's 60 degrees per second.
		transform.Rotate(new Vector3(0,0,1));
	}
}
