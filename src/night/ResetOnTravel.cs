using UnityEngine;

public class ResetOnTravel : MonoBehaviour {
	private MultipleRemaining remaining;

	public GameDifficulty difficulty;
	public int modifyOnDifficultyLevelOne;
	public int modifyOnDifficultyLevelTwo;


	public int setValueToMin = 1;
	public int setValueToMax = 1;

	// Use this for initialization
	void Start () {
		remaining = this.gameObject.GetComponent<MultipleRemaining> ();

		if (difficulty != null) {
		} else {
			Debug.LogError (this.gameObject.name);
		}
	}

	private void OnEnable(){
		Messenger.AddListener("StartedWalking", OnStartedWalking);
	}
	private void OnDisable(){
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
	}

	private void OnStartedWalking(){
		remaining.SetRemainingCountTo (Random.Range (setValueToMin, setValueToMax +1));

		//if player has less gear, you lose more often
		if (difficulty.IsCamperDifficulty ()) {
			remaining.IncreaseRemainingCount(modifyOnDifficultyLevelOne);
		}
		//if player has more gear, you can resist some events
		if (difficulty.IsSurvivorDifficulty ()) {
			remaining.IncreaseRemainingCount(modifyOnDifficultyLevelTwo);
		}
	}

}
