/*
 * Turns the death reason string stored in the ScoreHandler into the player-facing message on this
 * object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReasonWhyDied : MonoBehaviour {
    private ScoreHandler scoreHandler;

    // Use this for initialization
    private void Start() {
        scoreHandler = GameObject.FindWithTag("ScoreHandler").GetComponent<ScoreHandler>();
        string reasonDied = scoreHandler.getCurrentGameDiedBy();

        string message = string.Empty;
        if (reasonDied == "froze_to_death") {
            message = "YOU FROZE AND COULD NOT CONTINUE";
        } else if (reasonDied == "zero_calories") {
            message = "YOU STARVED AND LOST YOUR ENERGY";
        } else if (reasonDied == "zero_stamina") {
            message = "YOU FAINTED AND COULD NOT CONTINUE";
        }else {
            // An unrecognized reason logs an error and the Text is set to the empty message.
            Debug.LogError("no such death reason...");
        }

        gameObject.GetComponent<Text>().text = message;
    }

    // Update is called once per frame
    private void Update() {
    }
}
