using UnityEngine;
using UnityEngine.UI;

public class ShowMaxCarryingSpace : MonoBehaviour {
	public CalculateCarryingCapacity carryCapacity;
	public Text ui;
	
	void Update () {
		ui.text = "/ " + carryCapacity.GetMaxCarryingCapacity().ToString();
	}
}
