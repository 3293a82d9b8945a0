/*
 * Keeps a list of Highscore records for the current save slot, stored as XML in a file named after
 * the slot id under the persistent data path. At game over the slot's file is reloaded. The
 * current score is then built from the scenario, counters, game-over reason and difficulty. It is
 * appended when no record of the same scenario, difficulty and outcome exists, or else merged so
 * the better of the two stays, and the list is written back. The same list feeds the survival
 * rating and the per-scenario lookups used by display components.
 */
using UnityEngine;

using System.IO;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Serialized record; every check in this class treats a result of 100 or more as a win.
/// </summary>
[System.Serializable] public class Highscore {

	public int scenarioId = 0;
	public int difficulty = 0;
	public int version = 0;
	public int score_miles_traveled = 0;
	public int score_miles_from_safety = 0;
	public int score_days_survived = 0;
	public int result = 0;
	
}

[System.Serializable] public class ScenarioHighscore : MonoBehaviour {

	public int scenarioId = 0;
	public int difficulty = 0;
	public int version = 0;
	public int score_miles_traveled = 0;
	public int score_miles_from_safety = 0;
	public int score_days_survived = 0;
	public int result = 0;
	
}

public class HighscoreHandler : MonoBehaviour {

	
	public ScenarioHandler scenarioHandler;
	public CurrentPlayerData currentplayer;
	public Version version;
	public GameStateHandler gamestate;
	
	public MultipleRemaining milesFromSafety;
	public MultipleRemaining milesTraveled;
	public MultipleRemaining daysSurvived;
	
	public GameDifficulty difficulty;
	
	
	/// <summary>
	/// Holds the records of the current slot only; Awake creates it empty and loading replaces it,
	/// so it stays non-null after Awake.
	/// </summary>
	[SerializeField]
	private List<Highscore> highscoreDataToSave;
	
	public string GetSurvivalRatingText() {
	
		if( currentplayer.CurrentPlayerExists() == false) {
		
			return "?";
		}
		
		// Without a saved file for the slot the rating is unknown, so ? is shown rather than zero.
		if( GetCurrentPlayerHighscoreFileExists() == false) {
		
			return "?";
		}
		
		
		int survivalRating = GetSurvivalRating();
		
		if ( survivalRating == 0) {
		
			return "0.0";
			
		} else {
		
			// The integer rating is scaled by a tenth, so 37 is shown as 3.7 and the cap of 99 as
			// 9.9.
			return (survivalRating*0.1f).ToString("0.0");
		}
		
	}
	
	private int GetSurvivalRating() {
	
		if( currentplayer.CurrentPlayerExists() == false) {
		
			return 0;
		}
		
		// Reloads from file first, so the rating reflects saved records rather than unsaved
		// changes in memory.
		LoadHighscores();
		
		int totalPoints = 0;
	
		foreach( Highscore score in highscoreDataToSave) {
			
			 // Every record counts 10 points, and a win on Survivor difficulty adds 30 minus the
			 // days survived, floored at zero. Example: a Survivor win in 12 days gives 10 + 18 =
			 // 28, while one taking 40 days gives just 10.
			 totalPoints += 10;
			
			
			if( score.difficulty == GameDifficulty.DIFFICULTY_LEVEL_SURVIVOR && IsWin(score)  ) {
			
				int bonus = 30 - score.score_days_survived;
			
				if( bonus < 0) {
				
					bonus = 0;
				}
			
				totalPoints += bonus;
				
			}
			
			
			
				
		}
						
		if( totalPoints > 99) {
		
			totalPoints = 99;
			
		}
		
		
		return totalPoints;
	}
	
	
	/// <summary>
	/// Unlike UpdateHighscoresOnGameOver, this does not reload first; it merges into the list as
	/// held in memory and then overwrites the slot's file with it.
	/// </summary>
	public void SaveNewHighscore() {
	
	
		Highscore scoreToSave = GetCurrentScenarioScore();
		
		if( DoesOldScoreExist(scoreToSave) == false) {
		
			highscoreDataToSave.Add( scoreToSave );
			
		} else {
		
			CompareHighScores(scoreToSave);
			
		}
		
		SaveHighScoresToFile();
	
	}
	
	
	bool GetWonGame( Highscore score) {
	
		if( score.result >= 100) {
		
			return true;
		}
		
		return false;
	}
	
	private bool DoesOldScoreExist( Highscore newscore) {
	
		foreach( Highscore oldscore in highscoreDataToSave) {
			
			// A match needs the same scenario, difficulty and outcome, so a win and a loss of one
			// scenario are kept as two separate records.
			if( IsSameScenario( oldscore, newscore) && IsSameDifficulty( oldscore, newscore) && IsBothWins(oldscore, newscore) ) {
				
				return true;
				
			}
			
			if( IsSameScenario( oldscore, newscore) && IsSameDifficulty( oldscore, newscore) && IsBothLosses(oldscore, newscore) ) {
				
				return true;
				
			}
			
		
		}
		
		return false;
	}
	
	private bool IsSameScenario( Highscore oldscore, Highscore newscore) {
	
		if( oldscore.scenarioId == newscore.scenarioId) {
			return true;
		}
		
		return false;
	}
	
	private bool IsSameDifficulty( Highscore oldscore, Highscore newscore) {
	
		if( oldscore.difficulty == newscore.difficulty) {
			return true;
		}
		
		return false;
	}
	
	private bool IsBothWins( Highscore oldscore, Highscore newscore) {
	
		if( oldscore.result < 100) {
		
			return false;
		}
		
		if( newscore.result < 100) {
		
			return false;
		}
		
		return true;
	}
	
	private bool IsWin( Highscore score) {
	
		if( score.result >= 100) {
		
			return true;
		}
		
		return false;
	}
	
	private bool IsBothLosses( Highscore oldscore, Highscore newscore) {
	
		if( oldscore.result >= 100) {
		
			return false;
		}
		
		if( newscore.result >= 100) {
		
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// True when a record for the scenario and difficulty has the outcome asked for; it searches
	/// only what is already loaded.
	/// </summary>
	public bool HasHighscore( int scenarioId, int difficulty, bool isWinScore) {
	
		foreach( Highscore score in highscoreDataToSave) {
			
			if( score.scenarioId == scenarioId && score.difficulty == difficulty ) {
			
				if( IsWin(score) && isWinScore) {
				
					return true;
					
				}
				
				if( !IsWin(score) && isWinScore == false) {
				
					return true;
				}
				
			}
			
			
		}
		
	
		return false;
	}
	
	/// <summary>
	/// Returns the first matching record, or null when none matches, which is why callers test
	/// HasHighscore first.
	/// </summary>
	public Highscore GetHighscore( int scenarioId, int difficulty, bool isWinScore) {
	
		foreach( Highscore score in highscoreDataToSave) {
			
			if( score.scenarioId == scenarioId && score.difficulty == difficulty ) {
			
				if( IsWin(score) && isWinScore) {
				
					return score;
					
				}
				
				if( !IsWin(score) && isWinScore == false) {
				
					return score;
				}
				
			}
			
			
		}
		
	
		return null;
	
	}
	
	public void Reset() { 
	
		// Clearing first means that with no file for the slot the list ends up empty.
		highscoreDataToSave.Clear();
		
		LoadHighscores();
	
	}
	
	public int GetHighscoreListSize () {
	
		return highscoreDataToSave.Count;
	}
	
	/// <summary>
	/// Builds a new list in which each record of the same scenario, difficulty and outcome is kept
	/// or swapped for the new score. For wins fewer days survived is better, and for losses fewer
	/// miles from safety is better. Example: an old loss at 40 miles and a new one at 25 keep the
	/// new one, and on a tie the old one stays. Every other record is copied unchanged, and the
	/// method always returns true.
	/// </summary>
	private bool CompareHighScores( Highscore newscore) {
	
		List<Highscore> highscoresUpdated = new List<Highscore>();
		
		foreach( Highscore oldscore in highscoreDataToSave) {
			
			if( IsSameScenario( oldscore, newscore) && IsSameDifficulty( oldscore, newscore) && IsBothWins(oldscore, newscore) ) {
				
				// check the days survived
				if( newscore.score_days_survived < oldscore.score_days_survived) {
					
					// it is better
					
					highscoresUpdated.Add(newscore);
					
				} else {
					
					// old was better
					
					highscoresUpdated.Add(oldscore);
					
				}
				
			} else if( IsSameScenario( oldscore, newscore) && IsSameDifficulty( oldscore, newscore) && IsBothLosses(oldscore, newscore) ) {
				
				// check the miles from safety
				if( newscore.score_miles_from_safety < oldscore.score_miles_from_safety) {
					
					// it is better
					
					highscoresUpdated.Add(newscore);
					
				} else {
					
					// old was better
					
					highscoresUpdated.Add(oldscore);
					
				}
				
				
			} else {
			
				highscoresUpdated.Add(oldscore);
				
			}
		
		}
		
		highscoreDataToSave = highscoresUpdated;
		
		return true;
	}
	
	void Awake() {
	
		
		
		if( scenarioHandler == null) {
		
			Debug.LogError("scenariohandler cannot be null");
		}
		
		if( currentplayer == null) {
		
			Debug.LogError("currentplayer cannot be null");
		}
		
		if( version == null) {
		
			Debug.LogError("version cannot be null");
		}
		
		highscoreDataToSave = new List<Highscore>();
		
		if( GetCurrentPlayerHighscoreFileExists() ) {
		
			// highscores are loaded later
			
		}
		
	}
	
	private string GetCurrentPlayerHighScoreFilePath() {
	
		// Depends on the current slot id, so the file changes whenever the player changes; a slot
		// id of 2 maps to 2_highscore.dat.
		return Application.persistentDataPath + "/" + currentplayer.GetSaveSlotId() + "_highscore.dat";
		
	}
	
	private bool GetCurrentPlayerHighscoreFileExists() {
	
		string path = GetCurrentPlayerHighScoreFilePath();
		
		if( System.IO.File.Exists(path)) {
		
			return true;
			
		}
		
		return false;
	}
	
	/* GETTERS */
	
	private Highscore GetCurrentScenarioScore () {
	
		// Each counter's remaining count becomes the stored value, and result takes the game-over
		// reason that the win checks compare with 100.
		return new Highscore () {version = version.GetVersionNumber(), scenarioId = scenarioHandler.GetCurrentScenarioId(), score_miles_traveled = milesTraveled.GetRemainingCount(), score_days_survived = daysSurvived.GetRemainingCount(), score_miles_from_safety = milesFromSafety.GetRemainingCount(), result = gamestate.GetGameOverReason(), difficulty = difficulty.GetCurrentDifficulty() };
		
	}
	
	// SAVING AND LOADING
	
	public void UpdateHighscoresOnGameOver () {
	
		// must load, because current player might have changed
		
		if( GetCurrentPlayerHighscoreFileExists() ) {
		
			LoadHighScoresFromFile();
		} else {
		
			// With no file for this slot the in-memory list is dropped, so records of a previously
			// active player are not written into this player's file.
			highscoreDataToSave.Clear();
		}
		
		Highscore scoreToSave = GetCurrentScenarioScore();
		
		if( DoesOldScoreExist(scoreToSave) == false) {
		
			highscoreDataToSave.Add( scoreToSave );
			
		} else {
		
			CompareHighScores(scoreToSave);
			
		}
		
		PostScoreOnline(scoreToSave);
		
		SaveHighScoresToFile();
		
	}
	
	private int GetScenarioId() {
	
		return scenarioHandler.GetCurrentScenarioId();
		
	}
	
	private void PostScoreOnline(Highscore scoreToPost) {
	
		
	
	}
	
	public void LoadCurrentPlayerHighscores() {
	
	
	
		highscoreDataToSave.Clear();
		
		LoadHighscores();
	}
	
	 /// <summary>
	 /// Returns false and leaves the list untouched when the slot has no file.
	 /// </summary>
	 public bool LoadHighscores() {
	
		if( GetCurrentPlayerHighscoreFileExists() == false ) {
			
			return false;
		}
		
		LoadHighScoresFromFile();
		
		return true;
	}
	
	private void LoadHighScoresFromFile() {
	

		Debug.Log("*** begin LOAD highscore ***");
		
		string destination = GetCurrentPlayerHighScoreFilePath();
		
		XmlSerializer serializer = new XmlSerializer(typeof(List<Highscore>));
		
		if (!File.Exists(destination)) {
			 
			 Debug.LogError("high scores files do not exist");
			 
            return;
			
        }
		
        FileStream file = File.Open(destination, FileMode.Open);
		
        object loaded = null;
		
		// Only InvalidOperationException from reading is caught, and the finally block closes the
		// file whether or not deserializing succeeds.
		try {
			XmlReader reader = XmlReader.Create(file);
			loaded = serializer.Deserialize(reader);
		} catch (System.InvalidOperationException e) {
			Debug.LogWarning("could not read high scores: " + e.Message);
		} finally {
			file.Close();
		}
		
		// A failed read leaves an empty list, while a successful one replaces the list object with
		// the deserialized one.
		highscoreDataToSave.Clear();
		
		if (loaded != null) {
			highscoreDataToSave = (List<Highscore>)loaded;
		}
		
		Debug.Log("*** end LOAD highscore ***");
	}
	
	private void SaveHighScoresToFile() {
	
		Debug.Log("*** begin save highscore ***");
		
		
		
		string destination = GetCurrentPlayerHighScoreFilePath();

		XmlSerializer serializer = new XmlSerializer(typeof(List<Highscore>));
		
        // File.Create truncates an existing file, so each save rewrites the whole list.
        FileStream file = File.Create(destination);
		
        serializer.Serialize(file, highscoreDataToSave );
		
        file.Close();
		
        Debug.Log("save file path:"+destination);
		
		Debug.Log("*** SAVE completed ***");
		
	}
	
	
   }
