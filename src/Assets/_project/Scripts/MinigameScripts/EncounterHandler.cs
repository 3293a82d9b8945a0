/*
 * Decides whether a random encounter fires after a collect-wood or explore broadcast, and shows
 * it. Listeners are registered in OnEnable and removed in OnDisable. Each trigger first tries a
 * major encounter, picked from its own child pool once the player is far enough from safety, and
 * falls back to a weighted roll for a minor one from the other pool. The encountersHappenedToday
 * counter is shared by both paths, lowers the odds for the rest of the day and is cleared when
 * night begins. A chosen Encounter component applies its own resource changes when it happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class EncounterHandler : MonoBehaviour {
	public Transform encounterContainer;
	public Transform majorEncountersTransform;

	public MultipleRemaining encountersHappenedToday;
	public MultipleRemaining dayCount;		
	public GameObject encounterScreen;
	public Text encounterDescription;
	public MultipleRemaining milesFromSafety;
	public MultipleRemaining milesTraveled;
	public GameDifficulty difficulty;
	public MultipleRemaining majorEncountersHappened;
	public Encounter encounterToHappen;
	public int dayWhenEncountersStartToHappen = 3;

	void Start () {

		if (this.encounterContainer != null) {
			// great, you've set the container variable correctly
		} else {
			Debug.LogError("encounter container cannot be null");
		}

		if (this.majorEncountersTransform != null) {
			// great, you've set the container variable correctly
		} else {
			Debug.LogError("majorEncountersTransform cannot be null");
		}

		if (this.encountersHappenedToday != null) {
			// great, you've set the container variable correctly
		} else {
			Debug.LogError("encounters happened today cannot be null");
		}

		
	}

	void OnEnable () {

		Messenger.AddListener ("CollectWoodActionHappened", OnCollectWoodActionHappened);
		Messenger.AddListener ("NightBegins", OnNightBegins);
		Messenger.AddListener ("StartedExploringTheArea", OnExploreActionHappened);

	}

	void OnDisable () {

		Messenger.RemoveListener ("CollectWoodActionHappened", OnCollectWoodActionHappened);
		Messenger.RemoveListener ("NightBegins", OnNightBegins);
		Messenger.RemoveListener ("StartedExploringTheArea", OnExploreActionHappened);
	}

	private void OnNightBegins(){	
		// Clearing this at night lets major encounters happen again and removes the minor-odds
		// penalty.
		this.encountersHappenedToday.ReduceRemainingCountToZero ();

	}

	private bool HasEncountersLeftToHappen(){
		
		if (this.encounterContainer.childCount == 0) {
			return false;
		}

		return true;
	}

	private void OnCollectWoodActionHappened(){	
		this.DoEncounter ();
	}

	private void OnExploreActionHappened(){	
		this.DoEncounter ();
	}

	private void DoEncounter(){

		// With the default of 3, nothing happens while the day count is below 3.
		if (dayCount.GetRemainingCount() < dayWhenEncountersStartToHappen) {
			return;
		}

		if (MajorEncounterHappens ()) {
			return;
		}

		this.MinorEncounterHappens ();

	}

	private bool MajorEncounterHappens(){

		if (difficulty.IsCamperDifficulty ()) {
			return false;
		}

		// The check only passes while the count is 2 or lower, so at most three major encounters
		// can run.
		if (this.majorEncountersHappened.GetRemainingCount () > 2) {
			return false;
		}

		// to compare, use remaining count as its the same thing as miles travelled
		if (this.milesTraveled.GetRemainingCount () < this.milesFromSafety.GetRemainingCount ()) {
			return false;
		}

		if (this.encountersHappenedToday.HasOneOrMoreRemaining ()) {
			return false;
		}

		if (this.majorEncountersTransform.childCount == 0) {
			return false;
		}

		// Every child of the major pool is expected to carry an Encounter component. If the picked
		// one cannot happen, this trigger ends without a major encounter and falls through to the
		// minor roll.
		Transform transform = this.majorEncountersTransform.GetChild (Random.Range (0, this.majorEncountersTransform.childCount));
		this.encounterToHappen = transform.GetComponent<Encounter>();

		if (this.encounterToHappen.EncounterCanHappen()) {
			this.EncounterHappens();
			this.majorEncountersHappened.IncreaseRemainingCountByOne();
			this.encountersHappenedToday.IncreaseRemainingCountByOne();
			return true;
		}

		return false;
	}

	/// <summary>
	/// For example Survivor on day 5 with no encounter yet and miles past safety gives 15 + 5 + 5 +
	/// 20 = 45, so 45 of 99 rolls fire. After one encounter today it drops to 5. Any non-Survivor
	/// difficulty takes the -5 branch.
	/// </summary>
	private int GetOddsOfMinorEncounter(){
		int odds = 15;

		if (this.difficulty.IsSurvivorDifficulty ()) {
			odds += 5;	
		} else { // Camper Mode, decrease odds
			odds -= 5;
		}
		
		
		//can't have multiple encounters in a given day
		if (this.encountersHappenedToday.HasOneOrMoreRemaining ()) {
			odds -= 40;	
		}

		odds += this.dayCount.GetRemainingCount ();

		// encounters happen more likely the further away you are from safety
		if (milesTraveled.GetRemainingCount () > milesFromSafety.GetRemainingCount ()) {
			odds += 20;
		}

		return odds;
	}

	private void MinorEncounterHappens(){

		if (!this.HasEncountersLeftToHappen()) {
			return;
		}

		if (Random.Range (1, 100) <= GetOddsOfMinorEncounter ()) {
			this.EncounterCouldHappen();
		}
		
	}

	private Encounter selectRandomEncounter(){
		
		// The caller guarantees the container has children; an empty container would make GetChild
		// fail.
		Transform transform = this.encounterContainer.GetChild (Random.Range (0, this.encounterContainer.childCount));
		
		return transform.GetComponent<Encounter>();
	}

	private void EncounterCouldHappen(){
		
		this.encounterToHappen = this.selectRandomEncounter ();
		
		if (this.encounterToHappen.EncounterCanHappen()) {
			this.EncounterHappens();	
		}
		
	}
	
	/// <summary>
	/// encounterToHappen must be set first, either by the selection paths or externally, since the
	/// field is public. Losses are applied before gains, then the encounter records itself.
	/// </summary>
	public void EncounterHappens(){
		
		encounterDescription.text = this.encounterToHappen.GetDescription ();
		encounterScreen.SetActive (true);

		this.encounterToHappen.LoseResources ();
		this.encounterToHappen.ProduceResources ();

		this.encounterToHappen.EncounterHappened ();
		this.encountersHappenedToday.IncreaseRemainingCountByOne ();
	}
}
