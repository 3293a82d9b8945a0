/*
 * Each frame writes the maximum carry space to the text as "/ N".
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMaxCarryingSpace : MonoBehaviour {
	public InventorySpaceHandler carryCapacity;
	public Text ui;
	
	void Update () {
		ui.text = "/ " + carryCapacity.GetMaxCarrySpace().ToString();
	}
}
