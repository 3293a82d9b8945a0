/*
 * On start, finds the object tagged "ScoreHandler" and writes its current game score into this
 * object's Text as miles walked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHighScoreOnWinPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ScoreHandler sh = GameObject.FindWithTag("ScoreHandler").GetComponent<ScoreHandler>();
		Text textToChange = gameObject.GetComponent<Text>();
		string outputText = "YOU WALKED " + sh.getCurrentGameScore().ToString() + " MILES AND MADE YOUR WAY TO SAFETY";
		textToChange.text = outputText;
	}
	
}
