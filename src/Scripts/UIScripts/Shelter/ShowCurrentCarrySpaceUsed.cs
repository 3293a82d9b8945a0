/*
 * Each frame shows the carry space in use. The text uses overMaxColor while the player is carrying
 * too much, and defaultColor otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowCurrentCarrySpaceUsed : MonoBehaviour {
	public InventorySpaceHandler carryCapacity;
	public Text ui;
	public Color defaultColor;
	public Color overMaxColor;

	void Update () {
		ui.text = carryCapacity.GetCurrentSpaceUsed().ToString();
		if (carryCapacity.IsCarryingTooMuch ()) {
			ui.color = overMaxColor;
		} else {
			ui.color = defaultColor;
		}
	}
}
