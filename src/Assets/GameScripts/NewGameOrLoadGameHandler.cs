/*
 * Menu button handlers that only write the player's choices into PlayerPrefs, under keys defined
 * on GameStateHandler. Continue sets the new-game flag to 0. Each new-game button sets the flag to
 * 1 and stores its scenario id. The two difficulty buttons store the camper or survivor code under
 * a separate key, so it does not matter which is pressed first.
 */
using UnityEngine;

public class NewGameOrLoadGameHandler : MonoBehaviour 
{		
	public void HitMainMenuButtonContinue ()
	{
		// Only the flag changes here, so any scenario id or difficulty stored earlier stays in
		// PlayerPrefs.
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED, 0);
	}	
	
	public void SelectDifficultyEasy ()
	{
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_STARTING_DIFFICULTY, GameDifficulty.DIFFICULTY_LEVEL_CAMPER);
	}
	
	public void SelectDifficultyTough ()
	{
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_STARTING_DIFFICULTY, GameDifficulty.DIFFICULTY_LEVEL_SURVIVOR);
	}
	
	
	public void HitMainMenuButtonNewGameCampingTrip ()
	{
		// The flag and the scenario id are written together, so a new game never gets the flag
		// without a scenario.
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED, 1);
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_NEWGAMESCENARIO_ID, ScenarioHandler.SCENARIO_ID_CAMPINGTRIP);
	}
	
	public void HitMainMenuButtonNewGameLostWoods ()
	{
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED, 1);
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_NEWGAMESCENARIO_ID, ScenarioHandler.SCENARIO_ID_LOST_HIKER);
	}
	
	public void HitMainMenuButtonNewGameMountain ()
	{
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED, 1);
		PlayerPrefs.SetInt (GameStateHandler.PLAYERPREFS_NEWGAMESCENARIO_ID, ScenarioHandler.SCENARIO_ID_MOUNTAIN_CLIMBER);
	}
	
}
