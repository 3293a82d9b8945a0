/*
 * Shows the survival rating, recomputed (reloading the highscore file) only on the first Update
 * after each enable, and shows ? whenever no current player exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSurvivalRating : MonoBehaviour {
	
	public CurrentPlayerData currentplayer;
	public HighscoreHandler highscoreHandler;
	public Text ratingText;
	
	private bool needsUpdate = true;
	
	void OnEnable()
	{
		needsUpdate = true;
	}
	
	void Update()
	{
	
		if( currentplayer.CurrentPlayerExists() == false) {
		
			ratingText.text = "?";
			
			return;
		}
		
		if( needsUpdate) {
		
			ratingText.text = highscoreHandler.GetSurvivalRatingText();
			
			needsUpdate = false;
		}
	}
}
