/*
 * Each frame shows the warning object exactly when the water handler reports no water source at
 * this location.
 */
using UnityEngine;

public class ShowNoWaterSourceWarning : MonoBehaviour {
	public GameObject showWarningGO;
	public CollectWaterHandler waterHandler;

	// Use this for initialization
	void Start () {}

	void Update () {
		if (waterHandler.GetLocationHasWaterSource ()) {
			showWarningGO.SetActive(false);
		} else {
			showWarningGO.SetActive(true);
		}
	}
}
