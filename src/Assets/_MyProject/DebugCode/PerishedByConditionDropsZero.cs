/*
 * Rewrites the Text on its own game object every frame with a message built from the days-survived
 * and miles-traveled counters.
 */
using UnityEngine;
using UnityEngine.UI;

// used in GameOverScene
public class PerishedByConditionDropsZero : MonoBehaviour 
{
	Text text;
	public MultipleRemaining daysSurvived;
	public MultipleRemaining milesTraveled;

	// Use this for initialization
	void Start () 
	{
		// Update writes to this Text, so the object needs a Text component; Unity runs Start
		// before the first Update.
		text = gameObject.GetComponent<Text>();
	
		if ( milesTraveled == null)
			Debug.LogError("auch");

	}

	string GetDaysText( int days )
	{
		if ( days > 1 )
		{
			return "天";
		}
		return "天";
	}

	// Update is called once per frame
	void Update () 
	{
		int days = daysSurvived.GetRemainingCount();
		int miles = milesTraveled.GetRemainingCount();

		text.text = "After " + days.ToString() + " " + GetDaysText( days ) + 
			" and " + miles.ToString() + " miles of travel in hostile environment, your body shut down. ";
	}
}
