/*
 * Ends the game once the MultipleRemaining counter on this GameObject has had nothing remaining
 * for longer than a grace period. While nothing remains, Update adds real seconds to
 * currentSeconds and vibrates once on entering that state. When currentSeconds passes
 * howManySecondsCanGoWithoutDeath, it shows the game over screen and broadcasts the configured
 * death event, then GameOver. Walking and long game-time jumps add seconds to the same counter,
 * which shortens the grace left. The gameover flag, set here or by any GameOver broadcast, stops
 * all later checks.
 */
using UnityEngine;

public class EndGameWhenRemainingDropsToZero : MonoBehaviour
{
    private MultipleRemaining remaining;
    public GameObject GameOverScreenGO;
    public ToggleVibrateSettings VibrateHandler;
    public GenericActionHandler actionHandler;
    public float howManySecondsCanGoWithoutDeath = 20f;
    public float increaseSecondsWhenTraveling = 15f;
    public float currentSeconds;
    public string deathAlert = "I'm so thirsty. I think I will collapse if I don't get some water right now...";
    public string gameOverEvent = "eventDeathByHydration";
    private bool hasAlerted = false;
    public int scenarioSaveSlot = 1;
    private bool gameover = false;

    void OnEnable()
    {
        Messenger.AddListener("StartedWalking", OnStartedWalking);
        Messenger.AddListener("GameOver", OnGameOver);
        Messenger<int>.AddListener("GameTimeMinutesPassed", OnMinutesPassed);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("StartedWalking", OnStartedWalking);
        Messenger.RemoveListener("GameOver", OnGameOver);
        Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnMinutesPassed);
    }

    void OnGameOver(){
        gameover = true;
    }

    public void OnStartedWalking()
    {
        // This adds to the elapsed time rather than resetting it: with the defaults, walking at 10
        // seconds lifts the counter to 25, past the 20 second limit. Clearing hasAlerted lets the
        // vibration fire again.
        currentSeconds += increaseSecondsWhenTraveling;
        hasAlerted = false;
    }

    void Start()
    {
        remaining = this.gameObject.GetComponent<MultipleRemaining>();
    }

    void HandleGameOver(){
        GameOverScreenGO.SetActive(true);
        Messenger.Broadcast(gameOverEvent);
        Messenger.Broadcast("GameOver");
        // Setting the flag here stops the screen and events from firing again on the next frame.
        gameover = true;
    }

    void OnMinutesPassed(int minutes){
        // Only jumps longer than 10 minutes count, each adding 20 seconds whatever the count.
        // While 10 or more remain, the next Update resets this to zero.
        if (minutes > 10) {
            this.currentSeconds += 20;
        }
    }

    void Update()
    {
        if (gameover) {
            return;
        }
        
        if (remaining.HasNothingRemaining()) {

            if (!hasAlerted) {
                hasAlerted = true;
                VibrateHandler.DoVibrate();
            }

            currentSeconds += Time.deltaTime;
            if (currentSeconds > howManySecondsCanGoWithoutDeath) {
                HandleGameOver();
            }
        }
        else 
        {
            // When the count is below 10 but not empty, the elapsed time is kept, not reset, so a
            // drop back to nothing resumes from where it stopped.
            if (remaining.GetRemainingCount() < 10) {
                // looking at you, strategic hydration cactus :(
            }
            else
            {
                currentSeconds = 0;
            }
            
            // Clearing hasAlerted means the next time the counter empties it vibrates again.
            hasAlerted = false;
        }
    }
}
