/*
 * Builds the best-score message once at startup, reading the stored all-time highscore through the
 * ScoreHandler and writing it into a UI Text. When a highscore exists, the stored game-over reason
 * code chooses a sentence that embeds the days survived, and that sentence is appended after the
 * miles traveled. Otherwise a placeholder line is shown instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighScore : MonoBehaviour 
{
    public ScoreHandler scoreHandler;
    public Text scoreText;

	// Use this for initialization
	void Start () 
    {
	    if (scoreHandler.HasHighscore())
        {
            string highscoreGameOverReason = string.Empty;
            // Codes 1 to 4 mean reaching safety, thirst, cold and a fatal wound; any other code
            // leaves the reason empty, so only the distance is shown.
            switch (scoreHandler.getAlltimeHighscoreGameOverReason()) 
            {
                case 1:
                    highscoreGameOverReason = "Survived " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness and reached safety.";
                    break;

                case 2:
                     highscoreGameOverReason = "Perished by thirst after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
                    break;

                case 3:
                    highscoreGameOverReason = "Perished by coldness after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
                    break;

                case 4:
                    highscoreGameOverReason = "Perished by fatal wound after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
                    break;

                default:
                     highscoreGameOverReason = string.Empty;
                    break;
            }
            scoreText.text = "Your current best score is: " + scoreHandler.getAlltimeTraveled().ToString() + " miles. " + highscoreGameOverReason;
        }
        else
        {
            scoreText.text = "No highscore yet...";
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
