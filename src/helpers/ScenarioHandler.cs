/*
 * Selects and initialises the active Scenario from a numeric id and forwards location and foraging
 * queries to it. NewGame sets the id, picks the scenario, then runs the starting location,
 * scenario conditions, miles from safety, next location miles and the objective notice, in that
 * order. LoadScenario only does the first two steps, leaving location state to be restored
 * afterwards, for example through SetCurrentLocationByName.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScenarioHandler : MonoBehaviour {

	public AIDirector AIDirector;
	public Scenario currentScenario;
	public int currentscenarioId;
	/// <summary>
	/// Indexed by scenario id minus SCENARIO_ID_CAMPINGTRIP: element 0 is id 1001, element 1 is
	/// 1002, element 2 is 1003.
	/// </summary>
	public Scenario[] scenarios;

	public GameDifficulty gamedifficulty;
	public GameTimeTicks gametime;

	//ui or other info scripts
	public Text scenarioObjectiveUI; //"hey, on this scenario your goal is X..."
	public GenericActionHandler actionHandler; //to show notifications
	public MultipleRemaining milesFromSafety; //so we can see how far it is to all the population centers


	//scenario id
	//these should also match campfire option id
	public static int SCENARIO_ID_CAMPINGTRIP = 1001;
	public static int SCENARIO_ID_LOST_HIKER = 1002;
	public static int SCENARIO_ID_MOUNTAIN_CLIMBER =1003;

	public void SetCurrentScenarioId(int id){
		currentscenarioId = id;
	}
	public string GetCurrentScenarioName(){
		return currentScenario.GetScenarioName();
	} 	
	public int GetCurrentScenarioId(){
		return currentscenarioId;
	}
	public bool GetCurrentLocationHasWaterSource(){
		return currentScenario.currentLocation.GetHasWaterSource();
	}

	//this should take a campfire id
	public string GetScenarioNameByScenarioId (int id){
		// Names come from this fixed mapping, not from the scenarios array; any other id yields a
		// placeholder.
		if (id == SCENARIO_ID_CAMPINGTRIP) {
			return "PIKE LAKE";
		}
		if (id == SCENARIO_ID_LOST_HIKER) {
			return "CANOE RIVER";
		}
		if (id == SCENARIO_ID_MOUNTAIN_CLIMBER) {
			return "MOUNTAINS";
		}
		return "---";
	}

	public Scenario GetCurrentScenario(){
		return currentScenario;
	}

	public bool CanFindResourcesWhenForaging(){
		return currentScenario.currentLocation.CanFindResourcesWhenForaging ();
	}
	public MultipleRemaining FindBonusGearInCurrentLocation(){
		return currentScenario.currentLocation.FindResourcesWhenForaging ();
	}

	private void InitCurrentScenario(){
		// Logging does not stop execution; the array lookup below still runs with the stored id.
		if (currentscenarioId == 0) {
			Debug.LogError("current scenario id is 0, that should not happen... gamestate handler should make it work better");
		}

		//plus the start
		currentScenario = scenarios[currentscenarioId-SCENARIO_ID_CAMPINGTRIP];



		// Runs for both new and loaded games, since LoadScenario also goes through this method.
		currentScenario.UpdateScenarioBackgroundImage (); //used to show campfire with burnt marshmallow...


	}
	private void ShowScenarioObjectiveOnNewGame(){
		ShowScenarioObjectiveText ();
		actionHandler.ShowNotification (currentScenario.GetScenarioNameAndObjectiveText ());

	}
	private void ShowScenarioObjectiveText(){
		scenarioObjectiveUI.text = currentScenario.GetScenarioObjectiveTextShort ();
	}

	//used only for loading game, at least for now
	public void SetCurrentLocationByName(string locationName){
		// A null lookup leaves the current location unchanged and only logs an error.
		ScenarioLocation loc = currentScenario.GetCurrentLocationByName (locationName);
		if (loc != null) {
			currentScenario.SetCurrentScenarioLocation(loc);
		} else {
			Debug.LogError("could not find location by name:" + locationName);
		}


	}
	public string GetCurrentLocationName(){
		// The null check lets this be called before any scenario is initialised, returning a
		// placeholder.
		if(currentScenario != null){
			return currentScenario.GetCurrentLocationName ();
		}
		return "---";
	}
	private void InitStartingLocationOnNewGame(){
		currentScenario.InitStartingLocation ();
	}

	public void LoadScenario(int scenarioId){
		SetCurrentScenarioId(scenarioId);
		InitCurrentScenario ();
	}
	public void NewGame (int scenarioId){

		SetCurrentScenarioId(scenarioId);
		// Every following step works on currentScenario, so this must run first.
		InitCurrentScenario ();
		InitStartingLocationOnNewGame ();
		InitScenarioSpecificStartingConditions ();

		//init miles remaining
		InitMilesFromSafety();

		InitNextGreatLocationMilesOnNewGame (); 


		//init notifications show
		ShowScenarioObjectiveOnNewGame ();

	}
	private void InitNextGreatLocationMilesOnNewGame(){

		currentScenario.InitNextGreatLocationMilesOnNewGame ();

	}




	private void InitScenarioSpecificStartingConditions(){
		currentScenario.InitScenarioSpecificStartingConditions ();

	}

	private void InitMilesFromSafety(){
		// Camper difficulty uses the fixed easy distance; otherwise the tough distance plus
		// Random.Range(0,10), an int from 0 to 9, so a tough value of 50 gives 50 to 59 miles.
		if (gamedifficulty.IsCamperDifficulty ()) {
			milesFromSafety.SetRemainingCountTo(currentScenario.GetMilesToWinOnEasy());
		} else {
			milesFromSafety.SetRemainingCountTo(currentScenario.GetMilesToWinOnTough() + UnityEngine.Random.Range(0,10));
		}
	}
}
