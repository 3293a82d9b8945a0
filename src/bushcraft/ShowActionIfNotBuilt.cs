/*
 * Each frame, shows the build action only while building is possible and this shelter component
 * does not exist yet.
 */
using UnityEngine;

public class ShowActionIfNotBuilt : MonoBehaviour {
	public MultipleRemaining canBuild;
	public MultipleRemaining shelterComponent;
	public GameObject buildAction;

	// Update is called once per frame
	void Update () {
		if (canBuild.HasOneOrMoreRemaining() && shelterComponent.HasNothingRemaining()) {
			buildAction.SetActive(true);
		} else {
			buildAction.SetActive (false);
		}
	
	}
}
