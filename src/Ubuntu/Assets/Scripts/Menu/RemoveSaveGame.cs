/*
 * On start, sets its slot's save flag to 0, so that slot then reports no saved game.
 */
using UnityEngine;

public class RemoveSaveGame : MonoBehaviour {

	public int scenarioSaveSlot = 1;

	// Use this for initialization
	void Start () {
		string savegameKey = "scenario_" + scenarioSaveSlot + "_savegameexists" ;

		PlayerPrefs.SetInt(savegameKey, 0);
	}
	
}
