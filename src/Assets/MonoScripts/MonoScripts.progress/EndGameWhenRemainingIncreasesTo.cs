/*
 * Ends the game with an injury death once the MultipleRemaining counter on this GameObject reaches
 * a threshold, checking every frame until gameover is set. A GameOver broadcast from elsewhere
 * also stops the check.
 */
using UnityEngine;

public class EndGameWhenRemainingIncreasesTo : MonoBehaviour
{
    private MultipleRemaining remaining;
    public GameObject GameOverScreenGO;
    private bool gameover = false;
    public int endGameIfRemainingIsEqualOrBiggerThan = 6;

    void OnEnable()
    {
        Messenger.AddListener("GameOver", OnGameOver);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("GameOver", OnGameOver);
    }

    void Start()
    {
        remaining = this.gameObject.GetComponent<MultipleRemaining>();
    }

    void OnGameOver(){
        gameover = true;
    }

    void Update()
    {
        if (gameover) {
            return;
        }
        
        // The null check skips the test if no MultipleRemaining was found; with the default of 6,
        // any count of 6 or more triggers the ending.
        if (remaining != null && remaining.GetRemainingCount() >= endGameIfRemainingIsEqualOrBiggerThan) {
            // Set before broadcasting, so later frames and this component's own GameOver handler
            // do not repeat the ending.
            gameover = true;
            GameOverScreenGO.SetActive (true);
            Messenger.Broadcast("eventDeathByInjuries");
            Messenger.Broadcast("GameOver");
        }

    }
}
