using UnityEngine;

public class ReduceOnBleedingWoundIfEnergyZero : MonoBehaviour {

	public MultipleRemaining energy;
	public MultipleRemaining bleedingwound;	
	
	private MultipleRemaining remaining;
	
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
		
		if(energy.HasOneOrMoreRemaining())
		{
			return;
		}
		
		remaining.ReduceRemainingCountBy(minutes);
	}
	
    //While bleeding with no energy left, reduce by one every second
	void Update()
    {
		if(bleedingwound.HasNothingRemaining())
		{
			return;
		}
		
		if(energy.HasOneOrMoreRemaining())
		{	
			return;
		}
		
        if (Time.time > nextupdate)
        {       
            remaining.ReduceRemainingCountByOne();

            nextupdate = Time.time + 1f; //...but this method only happens when you are at zero energy, so we now take it much slower
        }
    }
}
