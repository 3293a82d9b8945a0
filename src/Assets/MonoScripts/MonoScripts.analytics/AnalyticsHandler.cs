/*
 * Sends Unity Analytics custom events for game-over outcomes and for starting or continuing a
 * game. Each public method builds a fresh dictionary holding the version number and difficulty
 * text. It then passes that dictionary to Analytics.CustomEvent under a fixed event name that
 * matches the method name, so callers choose the event by choosing the method. The two game-start
 * methods also add the scenario name. The Version and GameDifficulty references must be assigned
 * before any method is called, because every method reads both.
 */
using UnityEngine.Analytics;
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsHandler : MonoBehaviour
{
    public Version version;
    public GameDifficulty difficulty;

    public void GameOverLostByVenom () 
    {
        string eventName = "GameOverLostByVenom";
        // A new dictionary is built on each call; Dictionary.Add throws on a duplicate key, so
        // each key is added only once per call.
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());


        Analytics.CustomEvent(eventName, dict);
    }

    public void GameOverLostByInjuries() {
        string eventName = "GameOverLostByInjuries";
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());

        Analytics.CustomEvent(eventName, dict);
    }

    public void GameOverWonByReachingSafety() {
        string eventName = "GameOverWonByReachingSafety";
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());

        Analytics.CustomEvent(eventName, dict);
    }

    public void GameOverLostByDehydration() {
        string eventName = "GameOverLostByDehydration";
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());

        Analytics.CustomEvent(eventName, dict);
    }

    public void GameOverLostByHypothermia() {
        string eventName = "GameOverLostByHypothermia";
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());

        Analytics.CustomEvent(eventName, dict);
    }

    /// <summary>
    /// Same payload as the game-over events plus a scenario key, so a continued save sends version,
    /// difficulty and scenario.
    /// </summary>
    public void ContinuedGame(string scenarioName) {
        string eventName = "ContinuedGame";
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());

        dict.Add("scenario", scenarioName);

        Analytics.CustomEvent(eventName, dict);
    }

    /// <summary>
    /// Differs from ContinuedGame only in its event name, which lets the two start paths be told
    /// apart in the data.
    /// </summary>
    public void BegunNewGame(string scenarioName) {
        string eventName = "BegunNewGame";
        Dictionary<string, object> dict = new Dictionary<string, object>();

        dict.Add("version", version.GetVersionNumber());
        dict.Add("difficulty", difficulty.GetDifficultyText());

        dict.Add("scenario", scenarioName);

        Analytics.CustomEvent(eventName, dict);
    }
}
