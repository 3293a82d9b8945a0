/*
 * Shows the miles traveled in the ScoreHandler's current game on this object's Text, then after
 * 2.5 seconds reveals a prompt and lets a left click load the intro scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetScore : MonoBehaviour {
    public Text scoreText;
    public ScoreHandler scoreHandler;
    public GameObject clickToStartNewGameGO;

    private float allowMouseClickTime;
    // Use this for initialization
    private void Start() {
        scoreHandler = GameObject.FindWithTag("ScoreHandler").GetComponent<ScoreHandler>();
        int score = scoreHandler.getCurrentGameScore();

        scoreText = gameObject.GetComponent<Text>();
        scoreText.text = "YOU TRAVELED " + score + " MILES";

        // Clicks are accepted from the same moment the coroutine shows the prompt, 2.5 seconds
        // after Start.
        allowMouseClickTime = Time.time + 2.5f;
        StartCoroutine("ShowClickToStartNew");
    }

    // Update is called once per frame
    private void Update() {
        if (Input.GetMouseButtonDown(0) && Time.time > allowMouseClickTime) {
            Application.LoadLevel("intro");
        }
    }

    private IEnumerator ShowClickToStartNew() {
        yield return new WaitForSeconds(2.5f);
        clickToStartNewGameGO.SetActive(true);
    }
}
