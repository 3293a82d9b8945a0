/*
 * Shows the audio recommendation only on the first launch, using a PlayerPrefs key as the marker.
 */
using UnityEngine;

public class ShowOnlyOnFirstTimePlaying : MonoBehaviour 
{
    public GameObject showAudioRecommendationGO;
    public GameObject loadingGO;
    public string nextLevelName = "survival";
	// Use this for initialization
	void Start () 
    {
        // On later launches, the loading object is enabled and the level named by nextLevelName
        // loads right away.
        if (PlayerPrefs.HasKey("audio_recommendation_shown"))
        {
            loadingGO.SetActive(true);
            Application.LoadLevel(nextLevelName);
        }
        else
        {
            // Only the key's presence is checked, so writing it here makes every later start skip
            // this branch.
            PlayerPrefs.SetString("audio_recommendation_shown", "hmmmm_curious_are_we");
            showAudioRecommendationGO.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
