/*
 * Holds references to the version, difficulty and a set of MultipleRemaining counters for game
 * statistics and survivor stats. While enabled, it listens for GameOver, StartedNewGame and
 * DayBegins messages. Each handler reads the current version from the Version component.
 * GetPlayTimeMinutes turns the playtime counter, which it reads as seconds, into whole minutes.
 */
using UnityEngine.Analytics;
using UnityEngine;

public class AnalyticsGameOverEvent : MonoBehaviour
{
    public Version versionHandler;
    public MultipleRemaining milesTraveled;
    public MultipleRemaining milesFromSafety;
    public MultipleRemaining daysSurvived;
    public GameDifficulty difficulty;

    public MultipleRemaining logPlaytime;
    public MultipleRemaining logLocationsVisitedCount;
    public MultipleRemaining logCraftingAttempts;
    public MultipleRemaining logCollectedWoodAttempts;
    public MultipleRemaining logHuntingAttempts;
    public MultipleRemaining logTrapsPlaced;
    public MultipleRemaining logRestHours;
    public MultipleRemaining logCampfiresStarted;

    public MultipleRemaining logFishingAttemptsSucceeded;

    public MultipleRemaining survivorHydration;
    public MultipleRemaining survivorBodyheat;
    public MultipleRemaining survivorStamina;
    public MultipleRemaining survivorEnergy;


    private string analyticsVersionPostfix = "_v6";

    void OnEnable ()
    {
        // Each subscription is removed in OnDisable with the same delegate, so a disabled
        // component receives no messages.
        Messenger.AddListener ("GameOver", OnGameOver);
        Messenger.AddListener ("StartedNewGame", OnStartedNewGame);
        Messenger.AddListener ("DayBegins", OnDayBegins);
    }

    void OnDisable ()
    {
        Messenger.RemoveListener ("GameOver", OnGameOver);
        Messenger.RemoveListener ("StartedNewGame", OnStartedNewGame);
        Messenger.RemoveListener ("DayBegins", OnDayBegins);
    }

    void OnGameOver(){
		int version = versionHandler.GetVersion();
    }

    void OnDayBegins(){
		int version = versionHandler.GetVersion();
    }

    private int GetPlayTimeMinutes(){
        int seconds = logPlaytime.GetRemainingCount();
        // Integer division truncates: 119 seconds gives 1 minute, and anything under 60 seconds
        // gives 0.
        int minutes = seconds / 60;
        return minutes;
    }

    void OnStartedNewGame(){
		int version = versionHandler.GetVersion();
    }
}
