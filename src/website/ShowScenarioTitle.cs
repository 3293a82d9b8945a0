using UnityEngine;

using UnityEngine.UI;

public class ShowScenarioTitle : MonoBehaviour {
	public ScenarioHandler scenarioHandler;
	private Text scenarioTitle;

	// Use this for initialization
	void Start () {
		scenarioTitle = GetComponent<Text> ();
		// Read once at start, so a later scenario change won't update the title.
		scenarioTitle.text = scenarioHandler.GetCurrentScenarioName ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
