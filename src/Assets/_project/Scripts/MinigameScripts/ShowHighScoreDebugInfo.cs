/*
 * On enable, resets the highscore handler first and then shows how many slots it reports filled,
 * so the count is read after Reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHighScoreDebugInfo : MonoBehaviour {
	public HighscoreHandler highscoreHandler;
	public Text info;	
	void OnEnable () {

		highscoreHandler.Reset ();

		this.info.text = "highscore slots filled: " + highscoreHandler.GetHighscoreListSize() + " \n(should be 0 to 8 in version 185)";

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
