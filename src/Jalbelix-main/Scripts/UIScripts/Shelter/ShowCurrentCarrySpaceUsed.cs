using UnityEngine;
using UnityEngine.UI;

public class ShowCurrentCarrySpaceUsed : MonoBehaviour {
	public CalculateCarryingCapacity carryCapacity;
	public Text ui;
	public Color defaultColor;
	public Color overMaxColor;

	void Update () {
		ui.text = carryCapacity.GetCurrentlyTotalSpaceUsed().ToString();
		if (carryCapacity.GetIsCarryingMoreThanCanMaxCarryingCapacity ()) {
			ui.color = overMaxColor;
		} else {
			ui.color = defaultColor;
		}
	}
}
