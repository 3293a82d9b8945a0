/*
 * Starts the intro cutscene for a new game through the cutscene handler and schedules the intro
 * backdrop to hide. The Pike Lake scenario gets a timed sequence of sounds and dialogue lines.
 * Every other scenario shows its name and objective as one dialogue and ends the cutscene after a
 * delay of 1.
 */
using UnityEngine;

public class IntroPlayer : MonoBehaviour 
{
	public CutSceneHandler cutSceneHandler;

	[Header("--- pike lake intro ---")]
	public AudioClip thundersound;
	public CutSceneAudio carWipers;
	public AudioClip carHitpedal;
	public AudioClip openDoor;

	public void ShowIntroBackImmediately()
	{
		cutSceneHandler.ShowIntroBackImmediately();
	}
	
	public void HideIntroBackImmediately()
	{
		cutSceneHandler.HideIntroBackImmediately();
	}

	public void PlayIntro( Scenario scenario )
	{
		// triggered after starting a new game
		cutSceneHandler.HideIntroBackAfterDelay();

		if ( scenario.IsPikeLake())
		{
			PlayPikeLakeIntro(scenario);
		}
		else
		{
			// default
			cutSceneHandler.BeginCutscene();
			cutSceneHandler.AddDialogueAfterSeconds( scenario.GetScenarioName() + "\n" + scenario.GetScenarioObjectiveText(), 0);
			cutSceneHandler.EndCutsceneAfterDelay("评估形势",1);
		}
	}

	void PlayPikeLakeIntro( Scenario scenario )
	{
		cutSceneHandler.BeginCutscene ();

		// Every time below is an offset from d, so changing d shifts the whole sequence at once.
		float d = 0;

		carWipers.Play( d + 15 );
		cutSceneHandler.PlayPrimaryClipAfterSeconds (thundersound, d + 3);

		cutSceneHandler.AddDialogueAfterSeconds ("在这种天气开车去派克湖也许不是最好的主意。", d + 4);
		cutSceneHandler.AddDialogueAfterSeconds (string.Empty, d + 8);
		cutSceneHandler.AddDialogueAfterSeconds ("这条路变得无法通行...让我看看能不能...", d + 11);
		cutSceneHandler.PlayPrimaryClipAfterSeconds (carHitpedal, d + 12);
		
		cutSceneHandler.AddDialogueAfterSeconds ("好吧，那没有任何帮助。我的车完全卡住了.", d + 15);
		cutSceneHandler.AddDialogueAfterSeconds (string.Empty, d + 19);
		cutSceneHandler.PlayPrimaryClipAfterSeconds (openDoor, d + 20);
		cutSceneHandler.AddDialogueAfterSeconds ("我需要想办法摆脱这种混乱。 ", d + 20);

		// The end delay is fixed at 15.5 and is not derived from the dialogue times above.
		cutSceneHandler.EndCutsceneAfterDelay( "评估形势" ,15.5f );

	}
}
