using UnityEngine;

using UnityEngine.UI;

public class ShowStartingGear : MonoBehaviour {
	
	public PlayerSelectedStartingGear gear;
	
	public Text gearname;
	
	
	// Use this for initialization
	void Start () {
	
		// Derives the name from the current index once, so Update has a value from the first
		// frame.
		gear.UpdateStartingGearName();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Uppercased only for display. The stored name is unchanged.
		gearname.text = gear.GetStartingGearName().ToUpper();
		
	}
}
