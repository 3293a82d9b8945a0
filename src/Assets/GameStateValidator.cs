/*
 * Checks the loaded game state and, on the first problem found, shows an error panel with a
 * message. Validate checks difficulty first and then location. If both fail, the location message
 * overwrites the difficulty message in the same Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStateValidator : MonoBehaviour {
    public GameStateHandler gameStateHandler;
    public GameObject failToLoadGameGO;
    public Text errorMessage;

    private void SetErrorMessage(string msg) {
        errorMessage.text = "Error: " + msg;
        failToLoadGameGO.SetActive(true);
    }

    private void ValidateDifficulty()
    {
        if (!this.gameStateHandler.gameDifficulty.IsDifficultyLevelValid())
        {
            this.SetErrorMessage("difficulty is not valid: " + this.gameStateHandler.gameDifficulty.currentDifficulty);
            return;
        }
    }

    public void Validate()
    {
        this.ValidateDifficulty();
        this.ValidateCurrentLocation();
    }

    /// <summary>
    /// The null check on the handler must come first, because HasCurrentLocation is called on that
    /// handler.
    /// </summary>
    private void ValidateCurrentLocation() {
        if (gameStateHandler.locationHandler == null) {
            SetErrorMessage("location handler is not defined");
            return;
        }
        if (!gameStateHandler.locationHandler.HasCurrentLocation()) {
            SetErrorMessage("no valid current location");
        }
    }
}
