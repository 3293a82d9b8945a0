/*
 * Each time the object is enabled, it fills a text field once from the stored score for one
 * scenario, difficulty and outcome. A win shows days survived and a loss shows miles to safety.
 * When no such record exists, it shows dashes.
 */
using UnityEngine;
  
using UnityEngine.UI;

public class ShowHighscore : MonoBehaviour {
	
	public HighscoreHandler highscoreHandler;
	
	public int difficulty = 0;
	public int scenarioId = 0;
	public bool winScore = false;
	
	public Text scorefield;
	
	void OnEnable() {
	
	
		if(highscoreHandler.HasHighscore( scenarioId, difficulty, winScore) ) {
		
			
			Highscore score = highscoreHandler.GetHighscore( scenarioId, difficulty, winScore);
			
			if( winScore ) {
			
				scorefield.text = score.score_days_survived + " DAYS";
				
			} else {
				scorefield.text = score.score_miles_from_safety + " MILES TO SAFETY";
			}
			
		} else {
		
			scorefield.text = "---";
		}
	
		
	}
   }
