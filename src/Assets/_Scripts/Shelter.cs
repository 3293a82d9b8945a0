/*
 * Holds a shelter rating that grows by 3 each time a quick shelter is made and drops to zero when
 * walking starts. Each frame it shows the rating as a word on the label, in red while there is no
 * shelter.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shelter : MonoBehaviour {

	public int currentCondition;
	public int displayCondition;
		
	public Text currentConditionText;

	// Use this for initialization
	void Start () {
		Reset ();
	}
	
	public void Reset () {
		currentCondition = 0;
	}
	
	void OnEnable() {
		Messenger.AddListener("StartedWalking", OnStartedWalking);
		Messenger.AddListener("MadeQuickShelter", OnMadeQuickShelter);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
		Messenger.RemoveListener("MadeQuickShelter", OnMadeQuickShelter);

	}

	void OnStartedWalking () {
		Reset ();
	}
	void OnMadeQuickShelter () {
		ImproveShelter(3);
	}
	
	// Update is called once per frame
	void Update () {
		

	
		string conditionText = string.Empty;

		// Each point maps to one word, and 7 and above all read perfect, so two quick shelters (6)
		// show excellent and a third shows perfect.
		if(currentCondition == 0) {
			conditionText = "(none)";
		} else if(currentCondition == 1) {
			conditionText = "very poor";
		} else if(currentCondition == 2) {
			conditionText = "poor";
		} else if(currentCondition == 3) {
			conditionText = "good enough";
		} else if(currentCondition == 4) {
			conditionText = "good";
		} else if(currentCondition == 5) {
			conditionText = "very good";
		} else if(currentCondition == 6) {
			conditionText = "excellent";
		} else {
			conditionText = "perfect";
		}

		currentConditionText.text = "SHELTER: " + conditionText;

		if(currentCondition != 0) {
			currentConditionText.color = new Color(0.53f,0.53f,0.53f);
		} else {
			currentConditionText.color = new Color(1,  0.25f, 0.25f);
		}
	
	}

	/// <summary>
	/// Adds without an upper bound, so the label stops changing past 7.
	/// </summary>
	public void ImproveShelter (int value) {
		currentCondition += value;
	}
	
	public int GetCurrentCondition () {
		return currentCondition;
	}

}
