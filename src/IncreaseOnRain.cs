/*
 * Refills the sibling MultipleRemaining counter during rain. On each GameTimeMinutesPassed message
 * it adds twice the elapsed minutes, but only while the rain counter is above zero and this
 * counter reports itself low.
 */
using UnityEngine;

[RequireComponent (typeof(MultipleRemaining))]
public class IncreaseOnRain : MonoBehaviour {
	
	private MultipleRemaining remaining;
	public MultipleRemaining rain;	
	
	void Start () 
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}	

	void OnEnable()
    {
        Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
    }
	
    void OnDisable()
    {
        Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
    }
	
	void OnGameTimeMinutesPassed(int minutes) 
	{		
		//While it's raining AND this isn't maxed, fill up.
		if(rain.GetRemainingCount()>0 && remaining.IsLow() )
		{			
			// For example, a 15-minute tick while raining adds 30.
			remaining.IncreaseRemainingCount(minutes*2);
		}
	}
	
	
}
