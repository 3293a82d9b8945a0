/*
 * Every frame, rebuilds this GameObject's Text with a snakebite death message from the days and
 * miles counters, using the singular or plural word for days.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedBySnakebite : MonoBehaviour {
	private Text text;
	public MultipleRemaining daysSurvived;
	public MultipleRemaining milesTraveled;
	// Use this for initialization
	void Start () {
		this.text = this.gameObject.GetComponent<Text> ();
		
		if (this.milesTraveled == null) {
			Debug.LogError("auch");
		}
	}
	
	private string GetDaysText(int days){
		// Only counts above 1 get the plural: 1 gives "day", and so do 0 and negative values.
		if (days > 1) {
			return "days";
		} else {
			return "day";
		}
	}
	
	void Update () {
		int days = daysSurvived.GetRemainingCount ();
		int miles = milesTraveled.GetRemainingCount ();
		this.text.text = "After " + days + " " + GetDaysText (days) + " and " + miles + " miles of travel, a venomous bite shut down your body.";
	}
}
