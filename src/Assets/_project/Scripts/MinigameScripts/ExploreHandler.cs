/*
 * Performs one explore action: it broadcasts the start, picks a sound, and may find nothing in
 * darkness or in an exhausted area. Otherwise it uses up an attempt and asks the ScenarioHandler
 * for bonus gear to report.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ExploreHandler : MonoBehaviour {

	public ScenarioHandler scenarioHandler;

	public MultipleRemaining exploreAttemptsRemaining;
	
	public GenericActionHandler genericActionHandler;
	
	public AudioClip[] exploreAudioClip;

	public Transform animalsToFish;
	public Transform animalsToHunt;

	public LightsourceHandler lightsources;
	public GameTimeTicks gametime;
	public MultipleRemaining energy;
	
	private string GetExploredCompletely(){
		
		string result = string.Empty;
		
		if (this.exploreAttemptsRemaining.HasNothingRemaining ()) {
			result = "I've explored the area completely. ";
		}
		
		return result;
	}

	private string GetExhausted(){

		if (energy.IsLow ()) {
			// When energy is low the title gets two spaces appended; otherwise nothing is added.
			return "  ";
		}

		return "";
	}

	public void Explore(){
		
		// This broadcast comes first, so encounter checks run even when the explore then finds
		// nothing.
		Messenger.Broadcast ("StartedExploringTheArea");

		// exploreAudioClip must hold at least one clip, or the indexing below fails.
		int randomIndex = UnityEngine.Random.Range (0, exploreAudioClip.Length);
		
		Debug.Log ("index is:" + randomIndex);
		
		AudioClip exploreClip = exploreAudioClip [randomIndex];

		if (gametime.IsTotalDarkness() && !lightsources.HasLightsource()) {
			// In total darkness without light, 75 of 99 rolls find nothing, and no attempt is used
			// up.
			if (UnityEngine.Random.Range (1, 100) <= 75) {
				genericActionHandler.ShowActionUI ("EXPLORING THE AREA" + GetExhausted (),
			                                   "I couldn't find anything useful in this DARKNESS.", 60, exploreClip);
				return;
			}
		}

		if (!scenarioHandler.CanFindResourcesWhenForaging ()) {
			// GetExploredCompletely runs before the count is zeroed, so the explored-completely
			// prefix only shows if it was already zero.
			genericActionHandler.ShowActionUI ("EXPLORING THE AREA" + GetExhausted (), GetExploredCompletely () + " I couldn't find anything useful.", 60, exploreClip);
			this.exploreAttemptsRemaining.ReduceRemainingCountToZero ();
			return;
		}
		
		this.exploreAttemptsRemaining.ReduceRemainingCountByOne ();
		
		MultipleRemaining bonusGearFound = this.scenarioHandler.FindBonusGearInCurrentLocation ();
		
		string extraString = string.Empty;
		
		// A second find needs normal energy, daytime and 50 of 99 rolls.
		if (!energy.IsLow() && gametime.IsDay () && UnityEngine.Random.Range (1, 100) <= 50) {
			MultipleRemaining bonusGearFoundExtra = this.scenarioHandler.FindBonusGearInCurrentLocation ();
			extraString = " and " + bonusGearFoundExtra.gameObject.name.ToUpper ();
		}
		
		genericActionHandler.ShowActionUI ("EXPLORING THE AREA" + GetExhausted (), GetExploredCompletely () + "I found " + bonusGearFound.gameObject.name.ToUpper () + extraString + ".", 60, exploreClip);
	}
}
