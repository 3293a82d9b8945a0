/*
 * Runs one wood-collecting action and applies its outcome. CollectWood first rolls for a night
 * injury, then picks a daytime, lit-night or dark-night gathering routine by game time and light
 * sources. It then rolls for the axe breaking and finally broadcasts Messenger events that other
 * handlers react to. Each gathering routine adds wood to the shared wood counter itself and shows
 * the result screen through the GenericActionHandler that Start looks up by tag. The stamina
 * modifier cuts the yield when energy is low.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectWoodHandler : MonoBehaviour {

	private GenericActionHandler genericActionHandler;
	
	public GameDifficulty difficulty;
	public ScenarioHandler scenarioHandler;
	public MultipleRemaining wood;
	public MultipleRemaining woodCollectingSpecialItem;
	public MultipleRemaining[] lightsources;
	public MultipleRemaining flashlight;
	public MultipleRemaining energy;
	public MultipleRemaining woodCollectingAttempts;
	public MultipleRemaining woodCollectingAttemptsInTheDarkness;
	public GameTimeTicks gametime;

	public GameObject audioFoundWoodGO;
	public GameObject audioFoundNothingGO;

	/// <summary>
	/// Only rolls once the flashlight has charge and at least 10 dark attempts are counted;
	/// Random.Range(0, 100) gives 0 to 99, so this is a 15 in 100 chance.
	/// </summary>
	private bool CheckIfFlashlightGetsDepleted(){
		
		if (this.flashlight.HasNothingRemaining ()) {
			return false;
		}

		if (this.woodCollectingAttemptsInTheDarkness.GetRemainingCount () < 10) {
			return false;
		}

		if (Random.Range (0, 100) < 15) {
			return true;
		}
		return false;
	}
	
	public void BlockedByBullMoose() {
		this.genericActionHandler.ShowNotification ("There's a huge bull moose standing nearby. I cannot forage until that beast has left the area.");
	}

	/// <summary>
	/// Same pattern as the flashlight check: needs the axe item and at least 10 attempts, then a 5
	/// in 100 roll.
	/// </summary>
	private bool CheckIfAxeBreaks(){
		
		if (this.woodCollectingSpecialItem.HasNothingRemaining ()) {
			return false;
		}
		
		if (this.woodCollectingAttempts.GetRemainingCount () < 10) {
			return false;
		}
		
		if (Random.Range (0, 100) < 5) {
			return true;
		}

		return false;
	}

	void Start () {
		genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
	}
	
	/// <summary>
	/// True as soon as any entry has one or more remaining; an empty array gives false.
	/// </summary>
	private bool HasLightSource(){
		
		foreach(MultipleRemaining ls in lightsources){
			
			if (ls.HasOneOrMoreRemaining()) {
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// An injury needs low energy, night, no light source and a passed difficulty gate. The integer
	/// Random.Range(1, 100) yields 1 to 99, so Camper mode skips the injury on 79 of 99 rolls, and
	/// the final roll hits on 5 of 99.
	/// </summary>
	private bool GotInjury(){

		if (energy.IsNotLow ()) {
			return false;
		}

		if (gametime.IsDay ()) {
			return false;
		}

		if (difficulty.IsCamperDifficulty() && UnityEngine.Random.Range (1, 100) < 80) {
			return false;
		}		

		if(HasLightSource()){
			return false;
		}
		
		if (UnityEngine.Random.Range (1, 100) <= 5) {
			Messenger.Broadcast("CollectingWoodAtNightWithoutLightsourceAndGotWound");
			return true;
		}

		return false;
	}

	public void CollectWood(){

		// An injury ends the action with no wood, sound or CollectWoodActionHappened broadcast.
		if (GotInjury ()) {
			return;
		}

		int woodGathered = 0;

		if (gametime.IsDay ()) {
			woodGathered = GatherWoodDuringDay();
		} else {

			if (HasLightSource ()) {

				// Depletion is checked before gathering, so the depleted night yields nothing.
				if(this.CheckIfFlashlightGetsDepleted()){
					this.genericActionHandler.ShowFailScreen("The FLASHLIGHT batteries are depleted. It's useless now.");
					Messenger.Broadcast("FlashlightBatteriesDepleted");
					return;
				}

				woodGathered = GatherWoodDuringNightWithLightsource ();
			} else {
				woodGathered = GatherWoodDuringNightWithoutLightsource ();
			}
		}

		// Wood has already been added by now, but a broken axe returns before the sound and the
		// CollectWoodActionHappened broadcast, so listeners such as the encounter logic do not
		// fire for this action.
		if (this.CheckIfAxeBreaks()) {
			this.genericActionHandler.ShowFailScreen("... and that's not all. My " + this.woodCollectingSpecialItem.gameObject.name.ToUpper() + " broke. It's useless now.");
			Messenger.Broadcast("BrokeAxe");
			return;
		}

		if (woodGathered == 0) {
			audioFoundNothingGO.SetActive(true);
		} else {
			audioFoundWoodGO.SetActive(true);
		}

		Messenger.Broadcast ("CollectWoodActionHappened");

		if (this.energy.HasOneOrMoreRemaining ()) {
			Messenger.Broadcast ("CompletedHeavyWork");
		}
	}

	/// <summary>
	/// Takes 2 off when energy is low and never returns less than 1. For example 2 with low energy
	/// becomes 0, then 1, and 3 with normal energy stays 3.
	/// </summary>
	private int GetApplyStaminaModifier(int collectWoodCount){

		
		if (this.energy.IsLow ()) {
			collectWoodCount -= 2;
		} 
		
		if (collectWoodCount <= 0) {
			collectWoodCount = 1;
		} 

		return collectWoodCount;
	}

	private int GatherWoodDuringDay(){

		int minbase = 2;
		int maxbase = 3;

		int minbonus = 1;
		int maxbonus = 2;
		
		string resultMessage = string.Empty;
		
		// The integer overload excludes the upper bound, hence the +1; the base roll is 2 or 3,
		// and stamina does not reduce it in daytime.
		int rand1 =  UnityEngine.Random.Range (minbase, maxbase + 1);
		
		resultMessage += "I collected WOOD (" + rand1 + "). ";	
		
		int rand2 = 0;
		
		if (this.woodCollectingSpecialItem.HasOneOrMoreRemaining()) {
			
			int rand3 = UnityEngine.Random.Range (minbonus, maxbonus +1);

			rand2  = UnityEngine.Random.Range (minbonus, maxbonus + 1);			

			rand2 = GetApplyStaminaModifier(rand2);

			// This replaces the earlier message instead of appending to it. For example base 3
			// plus bonus 2 shows WOOD (5), while low energy forces the bonus to 1.
			resultMessage = "Used AXE to collect WOOD (" + (rand1 + rand2) + "). ";
		}
		
		int randCombined = rand1 + rand2;
		
		this.wood.IncreaseRemainingCount (randCombined);
		
		this.genericActionHandler.ShowForageOrShelterBuildingUI ("COLLECTING WOOD", resultMessage, 60);

		return randCombined;
	}

	private int GatherWoodDuringNightWithLightsource(){
		
		int minbase = 1;
		int maxbase = 2; 
		int minbonus = 1;
		int maxbonus = 1;
		
		string resultMessage = string.Empty;
		
		resultMessage += "Finding wood in the darkness is tough, good thing I have a lightsource with me. ";
		
		// The base roll is 1 or 2, cut to 1 on low energy; the axe bonus range is 1 to 1, so it
		// always adds exactly 1.
		int rand1 =  UnityEngine.Random.Range (minbase, maxbase +1);  
		rand1 = GetApplyStaminaModifier(rand1);
		resultMessage += "I collected WOOD (" + rand1 + "). ";	
		
		int rand2 = 0;
		
		if (this.woodCollectingSpecialItem.HasOneOrMoreRemaining()) {
			
			int rand3 = UnityEngine.Random.Range (minbonus, maxbonus +1);

			rand2 = UnityEngine.Random.Range (minbonus, maxbonus +1);
			rand2 = GetApplyStaminaModifier(rand2);
			
			resultMessage += " AXE helped get more WOOD (+" + rand2 + "). ";
			
		}
		
		int randCombined = rand1 + rand2;
		
		this.wood.IncreaseRemainingCount (randCombined);
		
		this.genericActionHandler.ShowForageOrShelterBuildingUI ("COLLECTING WOOD IN THE DARKNESS", resultMessage, 60);
		
		Messenger.Broadcast ("CollectWoodActionInDarknessHappened");

		return randCombined;
	}
	
	private int GatherWoodDuringNightWithoutLightsource(){

		int woodGathered = 0;
		string resultMessage = string.Empty;

		// Gives 1 wood on 50 of the 99 possible rolls, with no stamina or axe effect.
		if (UnityEngine.Random.Range (1, 100) <= 50) {
			this.wood.IncreaseRemainingCountByOne();
			woodGathered = 1;
			resultMessage = "Got WOOD (1). It's very dark in here";
		} else {
			resultMessage = "It's pitch black dark here. Found nothing but some rotten branches and threw them away.";
		}

		this.genericActionHandler.ShowForageOrShelterBuildingUI ("COLLECTING WOOD IN THE DARKNESS", resultMessage, 60);
		
		return woodGathered;
	}
} 
