/*
 * Drains the sibling MultipleRemaining counter while the bleedingwound counter is above zero, in
 * two ways at once. Each GameTimeMinutesPassed message subtracts the elapsed minutes, and Update
 * subtracts one every half second of real time.
 */
using UnityEngine;

public class ReduceOnBleedingWound : MonoBehaviour {

	public MultipleRemaining bleedingwound;	
	
	private MultipleRemaining remaining;
	
	/// <summary>
	/// Starting at zero lets the first bleeding frame drain at once.
	/// </summary>
	private float nextupdate = 0.0f; // next update time
	
	void Start () 
	{
		remaining = GetComponent<MultipleRemaining>();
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
		if(bleedingwound.HasNothingRemaining())
		{
			return;
		}
		
		remaining.ReduceRemainingCountBy(minutes);
	}
	
    //While bleeding, reduce by one every half second
    void Update()
    {
		if(bleedingwound.HasNothingRemaining())
		{
			return;
		}
		
        if (Time.time > nextupdate)
        {       
            remaining.ReduceRemainingCountByOne();

            // The next drain is scheduled from now rather than from the old deadline, so a slow
            // frame delays the drains and does not catch up.
            nextupdate = Time.time + 0.5f;
        }
    }
}
