/*
 * Loads a scene once per instance after a half-second delay and records the running game's
 * difficulty in PlayerPrefs. Continuing reuses a stored difficulty or stores the toggle's current
 * value. Starting new clears the slot 1 save flag and always stores the current difficulty.
 */
using UnityEngine;
using System.Collections;

public class LoadScenario : MonoBehaviour {

	string nextLevelName = "survival";

	public bool triggered;

	public ToggleDifficultySettings difficulty;
	
	// Use this for initialization
	void Start () {
	
	}


	public void LoadNextScenario( string levelName )
	{
		// Nothing here clears the triggered flag, so repeated clicks during the delay start only
		// one load.
		if( !triggered ) 
		{ 


			nextLevelName = levelName;
			triggered = true; 


			if( PlayerPrefs.HasKey("difficulty_in_current_game") )
			{
				int difficultyThatIsRunning = PlayerPrefs.GetInt("difficulty_in_current_game");
				difficulty.SetDifficultyLevel( difficultyThatIsRunning );
			}
			else
			{
				int currentDifficulty = difficulty.GetDifficultyLevel();
				PlayerPrefs.SetInt("difficulty_in_current_game" , currentDifficulty);
			}


			StartCoroutine("LoadNextLevelDelay");
		}

	}

	public void StartNewGame( string levelName )
	{
		if( !triggered )
		{ 

			int scenarioToLoad = 1;

			nextLevelName = levelName;

			//  Reset save game
			string savegameKey = "scenario_" + scenarioToLoad + "_savegameexists" ;
			
			int doesNotExist = 0;

			PlayerPrefs.SetInt(savegameKey, doesNotExist);


			int currentDifficulty = difficulty.GetDifficultyLevel();
			PlayerPrefs.SetInt("difficulty_in_current_game" , currentDifficulty);

			triggered = true; 
			StartCoroutine("LoadNextLevelDelay");
		}
		
	}
	IEnumerator LoadNextLevelDelay()
	{
			yield return new WaitForSeconds(0.5f);
			
			Application.LoadLevel( nextLevelName );
	}
}
