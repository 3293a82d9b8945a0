/*
 * On a new game, sets the sibling MultipleRemaining to a random value between min and max
 * inclusive, then adds a bonus chosen by the stored difficulty level.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class RandomizeRemainingOnNewGame : MonoBehaviour {

	public int min;
	public int max = 100;

	public int addOnLevelOneDifficulty;
	public int addOnLevelTwoDifficulty;
	public int addOnLevelThreeDifficulty;

	void OnEnable()
	{
		Messenger.AddListener("StartedNewGame" , OnStartedNewGame );
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("StartedNewGame" , OnStartedNewGame );
	}

	void OnStartedNewGame()
	{
		MultipleRemaining remaining = GetComponent<MultipleRemaining>();
		//  Add some randomness to the max value
		int randomlyGeneratedRemainingCount = Random.Range( min , max +1 );
		
		remaining.SetRemainingCountTo( randomlyGeneratedRemainingCount );



		// Level 1 is assumed when no setting is stored, and any level other than 1, 2 or 3 adds
		// nothing.
		int currentDifficultyLevel = 1; 
		if( PlayerPrefs.HasKey( "settings_difficulty_level") )
		{
			currentDifficultyLevel = PlayerPrefs.GetInt("settings_difficulty_level") ;
		}
		
		
		if( currentDifficultyLevel == 1 )
		{
							remaining.IncreaseRemainingCount( addOnLevelOneDifficulty );
		}
		if( currentDifficultyLevel == 2 )
		{
							remaining.IncreaseRemainingCount( addOnLevelTwoDifficulty );
		}
		if( currentDifficultyLevel == 3 )
		{
							remaining.IncreaseRemainingCount( addOnLevelThreeDifficulty );
		}
		


	}
}
