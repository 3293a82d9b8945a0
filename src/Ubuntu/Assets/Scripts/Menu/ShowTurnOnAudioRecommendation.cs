using UnityEngine;

public class ShowTurnOnAudioRecommendation : MonoBehaviour {

	public ScoreHandler scoreHandler;
	public GameObject showIfHasPlayedEarlierGO;
	public GameObject showIfWithoutScoreGO;

	// Use this for initialization
	void Start () {
		if( scoreHandler.HasHighscore() )
		{ 
			showIfHasPlayedEarlierGO.SetActive(true);
		}
		else
		{
			showIfWithoutScoreGO.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
