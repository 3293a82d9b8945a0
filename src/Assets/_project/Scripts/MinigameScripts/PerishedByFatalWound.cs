/*
 * Every frame, fills the Text on this GameObject with a death message built from the days-survived
 * and miles-traveled counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedByFatalWound : MonoBehaviour {
	private Text text;
	public MultipleRemaining daysSurvived;
	public MultipleRemaining milesTraveled;
	// Use this for initialization
	void Start () {
		this.text = this.gameObject.GetComponent<Text> ();
	}
	
	void Update () {
		int days = daysSurvived.GetRemainingCount ();
		int miles = milesTraveled.GetRemainingCount ();
		// Days are always plural here, so a count of 1 reads as "1 days".
		this.text.text = "After " + days + " days and " + miles + " miles of travel, fatal injuries caused the end of your journey. ";
	}
}
