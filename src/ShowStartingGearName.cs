using UnityEngine;
using UnityEngine.UI;


public class ShowStartingGearName : MonoBehaviour {
	public PlayerSelectedStartingGear startingGear;
	private Text gearname;


	// Use this for initialization
	void Start () {
		gearname = GetComponent<Text> ();
		// Set once at start, so later changes to the starting gear don't update this text.
		gearname.text = startingGear.GetStartingGearName ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
