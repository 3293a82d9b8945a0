using UnityEngine;

public class AchievementHandler : MonoBehaviour {

	public ScoreHandler scoreHandler; 
	public ToggleDifficultySettings difficultySetting;

	void OnEnable()
	{
		Messenger.AddListener("GameOver" , OnGameOver );

	}
	void OnDisable()
	{
		Messenger.RemoveListener("GameOver" , OnGameOver );

	}
	
	void OnGameOver()
	{
		CheckWonGameOnNormal();
		CheckWonGameOnTough();

		CheckPerishedByDehydration();
		CheckPerishedByBearAttack();
	}

	void CheckPerishedByDehydration()
	{
		if( scoreHandler.PerishedByDehydrationInCurrentGame() )
		{ 
			Messenger.Broadcast("AchievementPerishedByDehydration");
		}
	}


	void CheckPerishedByBearAttack()
	{
		if( scoreHandler.PerishedByFatalWoundInCurrentGame() )
		{ 
			Messenger.Broadcast("AchievementPerishedByFatalWound");
		}
	}


	void CheckWonGameOnNormal()
	{
		if( difficultySetting.IsNormalDifficulty() && 
		    scoreHandler.GetWonCurrentGame() )
		{ 
			Messenger.Broadcast("AchievementWonGameOnNormalDifficulty");
		}
	}

	void CheckWonGameOnTough()
	{
		if( difficultySetting.IsToughDifficulty() && 
		   scoreHandler.GetWonCurrentGame() )
		{ 
			Messenger.Broadcast("AchievementWonGameOnToughDifficulty");
		}
	}

}
