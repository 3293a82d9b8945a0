/*
 * Fills the travel label for the chosen next location. Hours come from the walk-time estimate and
 * miles from the location. The text is blank at night, and a final location overrides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TravelTimeAndMilesHandler : MonoBehaviour
{
	public MoveToLocationHandler moveToLocationHandler;
	public NextLocationPath nextLocationPath;
	public GameTimeTicks gametime;
	
	public Text travelmilesandhoursinfo;
	
	public int traveltime;
	public int miles; 

    public string GetMilesText(int miles)
    {
        if (miles == 1)
        {
            return "英里";
        }
        else
        {
            return "英里";
        }
    }

	public void UpdateTravelTimeAndMiles()
	{
		// With no destination, nothing is recomputed, so the label keeps its previous text.
		if (nextLocationPath.arriveToLocation != null)
		{
			// Integer division truncates. For example, with 60 minutes per hour, an estimate of
			// 150 minutes gives 2, shown as "2-3".
			traveltime = moveToLocationHandler.GetWalkTimeEstimate(nextLocationPath.arriveToLocation) / GameTimeTicks.MINUTES_PER_HOUR;
			miles = nextLocationPath.arriveToLocation.GetCloserToSafetyMiles();
			
			
			string hoursText = traveltime.ToString() + "-" + (traveltime + 1).ToString() + " 小时";
			
			if (gametime.IsNight())
			{
				travelmilesandhoursinfo.text = string.Empty;
			}
			else
			{
				travelmilesandhoursinfo.text = miles + " " + GetMilesText(miles) + " 需要" + hoursText + " 步行";
			}
			
			// This check runs after the night branch, so a final location shows its message even
			// at night.
			if (nextLocationPath.arriveToLocation.isFinalLocation)
			{
				travelmilesandhoursinfo.text = "Safety is near.";
			}
			
			
			Debug.Log("traveltime: " + traveltime);
			Debug.Log("miles: " + miles);
		}
	}

	private void ResetTravelTime()
	{
		this.traveltime = 0;
		this.miles = 0;
	}
}
