/*
 * Fills a UI Text with the scenario name in upper case, the difficulty text and the player name.
 * The text is rebuilt only when GamePaused or GameWasPausedNowResumes arrives while the component
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowExtraInfo : MonoBehaviour 
{	
	public GameDifficulty difficulty;
	public CurrentPlayerData currentPlayer;
	public ScenarioHandler scenarioHandler;
	
	public Text extraInfoText;
		
	void OnEnable()
    {
        Messenger.AddListener("GamePaused", OnGamePaused);
        Messenger.AddListener("GameWasPausedNowResumes", OnGameWasPausedNowResumes);
	}
	
    void OnDisable()
    {
        Messenger.RemoveListener("GamePaused", OnGamePaused);
        Messenger.RemoveListener("GameWasPausedNowResumes", OnGameWasPausedNowResumes);
    }
	
	void OnGamePaused() 
	{		
		UpdateText();
	}
	
	void UpdateText()
	{
		// For scenario island on Hard, the text reads "Playing scenario ISLAND on Hard difficulty.
		// Surviving as " followed by the player name.
		string infoText = "Playing scenario "+scenarioHandler.GetCurrentScenarioName().ToUpper()
			+" on "+difficulty.GetDifficultyText()+" difficulty. Surviving as "
			+currentPlayer.GetPlayerName();
		
		extraInfoText.text = infoText;
	}
	
	void OnGameWasPausedNowResumes() 
	{		
		UpdateText();
	}
}
