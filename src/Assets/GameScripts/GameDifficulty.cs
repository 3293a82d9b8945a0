/*
 * Stores the current difficulty as an int code and checks it against two static codes, camper 10
 * and survivor 20. The field starts at -1, which matches neither, so IsDifficultyLevelValid stays
 * false until one of those codes is set.
 */
using UnityEngine;

public class GameDifficulty : MonoBehaviour
{

	public static int DIFFICULTY_LEVEL_CAMPER = 10;
	public static int DIFFICULTY_LEVEL_SURVIVOR = 20;
	
	public int currentDifficulty = -1;
	
	public void SetCurrentDifficulty(int mode)
	{
		currentDifficulty = mode;
	}
	
	public int GetCurrentDifficulty()
	{
		return currentDifficulty;
	}
	
	public string GetDifficultyText()
	{
		if (IsCamperDifficulty())
		{
			return "CAMPER";
		}
		// Any value other than 10 ends up here, so an unset -1 also reads as SURVIVOR.
		return "SURVIVOR";
	}
	
	public bool IsDifficultyLevelValid()
	{
		return IsCamperDifficulty() || IsSurvivorDifficulty();
	}
	
	public bool IsCamperDifficulty()
	{
		if (currentDifficulty == DIFFICULTY_LEVEL_CAMPER)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsSurvivorDifficulty()
	{
		if (currentDifficulty == DIFFICULTY_LEVEL_SURVIVOR)
		{
			return true;
		}
		
		return false;
	}
	
}
