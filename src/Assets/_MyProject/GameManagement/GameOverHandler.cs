/*
 * Each game hour, decides whether the survivor passes out or dies. UpdatePassingOut runs on the
 * HourPassed message and reads the shared MultipleRemaining counters. While none of them is
 * critical, it refills a three-hour grace period. Once that grace is spent, it counts a
 * passing-out. At the counter's maximum it plays the final death cutscene; otherwise it plays a
 * recovery cutscene for the cause, restarts the grace and advances time an hour.
 */
using UnityEngine;

// checks if player has passed out on current location
#pragma warning disable 0414 // disable never used warnings
public class GameOverHandler : MonoBehaviour	
{
	public MultipleRemaining passedOutCount;
	public MultipleRemaining daysWithoutCalories;
	public MultipleRemaining survivorCondition;
	public CutSceneHandler cutsceneHandler;

	/// <summary>
	/// Critical hours still tolerated. With it at 3, if stats are critical at hours 1 to 4, hour 4
	/// is the first that can pass out.
	/// </summary>
	public int ignorePassingOutForHours;
	public GameTimeTicks gametime;
	public AIDirector aiDirector;
	/// <summary>
	/// Once true, set by GameOver or HandleFinalDeath, the hourly checks stop.
	/// </summary>
	public bool gameOver = false;

	public MultipleRemaining hydration;
	public MultipleRemaining condition;
	public MultipleRemaining bodyheat;
	public MultipleRemaining energy;

	/// <summary>
	/// Returns condition, not survivorCondition, which is the counter the critical check tests.
	/// </summary>
	public MultipleRemaining GetCondition()
	{
		return condition;
	}

	void OnEnable()
	{
		Messenger.AddListener( "HourPassed", OnHourPassed );
		Messenger.AddListener("GameOver",OnGameOver);
	}

	void OnDisable()
	{
		Messenger.RemoveListener( "HourPassed", OnHourPassed );
		Messenger.RemoveListener("GameOver",OnGameOver);
	}

	void OnGameOver()
	{
		gameOver = true;
	}

	void OnHourPassed()
	{
		UpdatePassingOut();
	}
	
	void UpdatePassingOut()
	{
		if ( gameOver )
			return;

		// no passing out check when above critical mass
		if ( survivorCondition.HasOneOrMoreRemaining() &&
		     bodyheat.HasOneOrMoreRemaining() &&
		     hydration.HasOneOrMoreRemaining() &&
		     daysWithoutCalories.IsHigh() == false 
		     )
		{
			// Any safe hour refills the grace, so it only runs down over consecutive critical
			// hours.
			ignorePassingOutForHours = 3;
			return;
		}

		// ignore passing out if needed
		if ( ignorePassingOutForHours > 0 )
		{
			ignorePassingOutForHours--;
			return;
		}

		if ( bodyheat.HasNothingRemaining())
		{
			// A failed dice roll skips this hour without counting a passing-out.
			if ( aiDirector.RollPassingOutDueBodyheatDice() == false )
			{
				return;
			}
		}

		// passing out no matter what determiner
		passedOutCount.IncreaseRemainingCountByOne();

		// With a maximum of 3, the third passing-out triggers final death instead of a recovery.
		if ( passedOutCount.GetRemainingCount() >= passedOutCount.GetRemainingMax())
		{
			// game over
			HandleFinalDeath();
			return;
		}

		{
			// Only the first match plays: starvation, then dehydration, then condition, then body
			// heat. Starvation also takes one off the days-without-calories count.
			if ( daysWithoutCalories.IsHigh())
			{
				daysWithoutCalories.ReduceRemainingCountByOne();
				PassingOutDueStarvation();
			}

			else if( hydration.HasNothingRemaining())
			{
				PassingOutDueDehydration();
			}
			else if ( condition.HasNothingRemaining())
			{
				PassingOutDueCondition();
			}
			else if ( bodyheat.HasNothingRemaining())
			{
				PassingOutDueBodyHeat();
			}
			else
			{
				// Throws when none of the four tested counters explains the passing-out.
				throw new UnityException("passing out reason is missing - this should not be happening");
			}

			// ignore possible passing out due to starving, exposure, dehydration for the next 3 hours
			ignorePassingOutForHours = 3;

			// The passed-out hour is added to the game clock.
			gametime.increaseMinutes(60);
		}


	}


	/// <summary>
	/// Timeline from delaySec 3: line at 4 s, cleared at 8 s, death event at 10 s, cutscene closed
	/// without a button at 11 s.
	/// </summary>
	void HandleFinalDeath()
	{
		float delaySec = 3;
		cutsceneHandler.BeginCutscene();
		cutsceneHandler.AddDialogueAfterSeconds("我需要躺下一会儿...", delaySec + 1 );
		cutsceneHandler.AddDialogueAfterSeconds( string.Empty, delaySec + 5 );
		cutsceneHandler.EndCutsceneWithoutShowingButtonAfterDelay(delaySec + 8 );

		if ( bodyheat.HasNothingRemaining())
		{
			cutsceneHandler.SendEventAfterSeconds("eventDeathByBodyHeat", (delaySec + 7));
		}
		else if ( hydration.HasNothingRemaining())
		{
			cutsceneHandler.SendEventAfterSeconds("eventDeathByHydration", (delaySec + 7));
		}
		else
		{
			cutsceneHandler.SendEventAfterSeconds("eventDeathByConditionZero", (delaySec + 7));
		}

		Debug.LogWarning("game over");

		gameOver = true;
	}

	/// <summary>
	/// Recovery cutscenes share this timeline: line at 4 s, cleared at 8 s, waking line at 11 s. At
	/// 12 s the cutscene ends with a button and RecoveredFromPassingOut is sent.
	/// </summary>
	void PassingOutDueStarvation()
	{
		float delaySec = 3;

		cutsceneHandler.BeginCutscene();
		cutsceneHandler.AddDialogueAfterSeconds("我饿死了...感觉头晕。我想我躺了一会儿...", delaySec + 1 );
		cutsceneHandler.AddDialogueAfterSeconds( string.Empty, delaySec + 5 );
		cutsceneHandler.AddDialogueAfterSeconds("我一定晕过去了。我好饿。我得找点吃的... ", delaySec + 8 );
		cutsceneHandler.EndCutsceneAfterDelay("起床", delaySec + 9 );

		cutsceneHandler.SendEventAfterSeconds("RecoveredFromPassingOut", delaySec + 9 );
	}

	void PassingOutDueBodyHeat()
	{
		float delaySec = 3;
		
		cutsceneHandler.BeginCutscene();
		cutsceneHandler.AddDialogueAfterSeconds("我在发抖...我想我会躺一会儿...", delaySec + 1 );
		cutsceneHandler.AddDialogueAfterSeconds( string.Empty, delaySec + 5 );
		cutsceneHandler.AddDialogueAfterSeconds("呃...我晕过去了。这里太冷了...我要保持温暖...", delaySec + 8 );
		cutsceneHandler.EndCutsceneAfterDelay("起床", delaySec + 9 );

		cutsceneHandler.SendEventAfterSeconds("RecoveredFromPassingOut", delaySec + 9 );
	}

	void PassingOutDueDehydration()
	{
		float delaySec = 3;
		cutsceneHandler.BeginCutscene();
		cutsceneHandler.AddDialogueAfterSeconds("我好渴...感觉头晕...", delaySec + 1 );
		cutsceneHandler.AddDialogueAfterSeconds( string.Empty, delaySec + 5 );
		cutsceneHandler.AddDialogueAfterSeconds("嗯...我晕过去了..我得找点喝的，否则我会死在这里... ", delaySec + 8 );
		cutsceneHandler.EndCutsceneAfterDelay("起床", delaySec + 9 );

		cutsceneHandler.SendEventAfterSeconds("RecoveredFromPassingOut", delaySec + 9 );
	}

	void PassingOutDueCondition()
	{

		float delaySec = 3;
		cutsceneHandler.BeginCutscene();
		cutsceneHandler.AddDialogueAfterSeconds("我身体不好...我要躺下一会儿...", delaySec + 1 );
		cutsceneHandler.AddDialogueAfterSeconds( string.Empty, delaySec + 5 );
		cutsceneHandler.AddDialogueAfterSeconds("嗯...我一定晕过去了..我得继续走...", delaySec + 8 );
		cutsceneHandler.EndCutsceneAfterDelay("起床", delaySec + 9 );

		cutsceneHandler.SendEventAfterSeconds("RecoveredFromPassingOut", delaySec + 9 );

	}
}
