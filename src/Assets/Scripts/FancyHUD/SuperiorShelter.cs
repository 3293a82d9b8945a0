/*
 * Each frame, once the attached MultipleRemaining has one or more remaining, raises body heat by
 * one (when enabled) and sets shelter quality to shelterQualityValue.
 */
using UnityEngine;
using SurviveGame;

[RequireComponent(typeof(MultipleRemaining))]
public class SuperiorShelter : MonoBehaviour
{
	private MultipleRemaining remaining;
	public MultipleRemaining bodyheat;
	public MultipleRemaining shelterQuality;
	public bool increaseBodyHeat = true;
    public int shelterQualityValue = 100;
	
	void Update ()
	{
		// The required component is looked up once, on the first Update, and then reused.
		if (remaining == null)
		{
			remaining = gameObject.GetComponent<MultipleRemaining>();
		}
		
		if (remaining.HasOneOrMoreRemaining())
		{
			if (increaseBodyHeat)
			{
				bodyheat.IncreaseRemainingCountByOne();
			}
			
		    shelterQuality.SetRemainingCountTo(shelterQualityValue);
		}
		
	}
}
