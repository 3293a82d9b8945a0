/*
 * Plays the victory cutscene: two dialogue lines at one and two seconds, then ends it at three
 * seconds without showing the button.
 */
using UnityEngine;

public class ScenarioVictoryHandler : MonoBehaviour {

	public CutSceneHandler cutsceneHandler;
	
	public void PlayCutScene(){
		float delay = 0;

		cutsceneHandler.BeginCutscene();

		delay++;
		cutsceneHandler.AddDialogueAfterSeconds("CAMPING .", delay);

		delay++;
		cutsceneHandler.AddDialogueAfterSeconds("ALRIGHT... IT'S TIME TO HEAD HOME.", delay);

		delay++;
		cutsceneHandler.EndCutsceneWithoutShowingButtonAfterDelay(delay);
	}


}
