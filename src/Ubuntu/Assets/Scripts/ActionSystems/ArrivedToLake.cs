/*
 * Whenever an "ArrivedToLake" message arrives, this adds to the count of the MultipleRemaining
 * component on the same object. Normal difficulty adds a fixed amount, and the other difficulties
 * add a random amount.
 */
using UnityEngine;

public class ArrivedToLake : MonoBehaviour {

	MultipleRemaining remaining;
	public int increaseRemainingBy = 1;
	public int increaseRemainingByMax = 1;
	public int increaseRemainingOnEasiestDifficulty = 100;
	public int remainingMaxOnMostDifficult = 4;
	public ToggleDifficultySettings difficulty;


	void OnEnable()
	{
		Messenger.AddListener("ArrivedToLake" , OnArrivedToLake );
		
	}
	void OnDisable()
	{
		Messenger.RemoveListener("ArrivedToLake" , OnArrivedToLake );
		
	}

	void OnArrivedToLake()
	{
		if( difficulty.IsNormalDifficulty() )
		{ 
			remaining.IncreaseRemainingCount( increaseRemainingOnEasiestDifficulty );
		}
		else if( difficulty.IsExtremeDifficulty() )
		{ 

			// Integer Random.Range excludes its upper bound, so with the defaults 1 and 4 the
			// increase is 1, 2 or 3.
			remaining.IncreaseRemainingCount( Random.Range( increaseRemainingBy , remainingMaxOnMostDifficult ) );
		}
		else
		{
			
			// With both defaults at 1, Random.Range returns its minimum, so the increase is always
			// 1.
			remaining.IncreaseRemainingCount( Random.Range( increaseRemainingBy , increaseRemainingByMax ) );
		}
		
	}

	// Use this for initialization
	void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining>();
		
	}
	
}
