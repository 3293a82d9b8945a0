/*
 * At Start, puts the linked GameDifficulty's label into this object's Text, for example
 * DIFFICULTY:CAMPER.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDifficultyText : MonoBehaviour
{
	private Text difficultytext;

	public GameDifficulty gamedifficulty;
	
	void Start () {
	
		difficultytext = GetComponent<Text> ();
		difficultytext.text = "DIFFICULTY:" + gamedifficulty.GetDifficultyText ();
	}
}
