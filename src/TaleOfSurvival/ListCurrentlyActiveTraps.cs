/*
 * Writes the names of trapsInUseContainer's children into a Text as a comma-separated list, or
 * "(none)" when there are no children.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ListCurrentlyActiveTraps : MonoBehaviour {

	public Transform trapsInUseContainer;
	public Text currentListOfTraps;

	public void UpdateCurrentlyAvailableTrapsUI() {
		string value = string.Empty;
		int itemCount = trapsInUseContainer.childCount;
		if (itemCount == 0) { 
			currentListOfTraps.text = "(none)";
			return;
		}
		for (int i = 0; i < itemCount; i ++) {
			Transform item = trapsInUseContainer.GetChild(i);
			value += item.name + ", ";
		}
		// Removes the trailing ", ", so "Snare, Pit, " becomes "Snare, Pit".
		if (value.Length > 2) {
			value = value.Remove(value.Length-2);
		}

		currentListOfTraps.text = value;
	}
}
