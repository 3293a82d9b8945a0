/*
 * Describes one encounter and the resource counters it changes, all held as MultipleRemaining
 * components. EncounterCanHappen checks the optional resource to be lost, LoseResources and
 * ProduceResources apply the costs and gains, and EncounterHappened decrements the counter on this
 * GameObject.
 */
using UnityEngine;

public class Encounter : MonoBehaviour {
	private MultipleRemaining encounterHappensRemaining;	
	public MultipleRemaining[] requiredResources;
	public string encounterDescription = "description";

	public MultipleRemaining reduceResource;
	public bool reduceResourceToZero;
	public int reduceResourceBy = 1;

	public MultipleRemaining[] produceResources;

	// Use this for initialization
	void Start () {
		// EncounterHappened needs this lookup to find a MultipleRemaining on the same GameObject.
		this.encounterHappensRemaining = this.gameObject.GetComponent<MultipleRemaining> ();
	}

	public bool EncounterCanHappen(){

		// With no resource to reduce, the encounter is always possible, and requiredResources is
		// not consulted.
		if (reduceResource != null) {

			if (reduceResource.HasOneOrMoreRemaining()){
				return true;
			} else {
				return false;
			}

		}

		return true;
	}

	public void LoseResources(){

		if (reduceResource != null) {

			// When reduceResourceToZero is set it takes precedence and reduceResourceBy is
			// ignored.
			if(reduceResourceToZero){
				reduceResource.ReduceRemainingCountToZero();
			} else {
				reduceResource.ReduceRemainingCountBy (reduceResourceBy);
			}

		}

	}

	public void ProduceResources(){

		// Each listed counter gains one, so a resource listed twice gains two.
		foreach(MultipleRemaining res in produceResources){
			res.IncreaseRemainingCountByOne();
		}

	}

	public void EncounterHappened(){
		this.encounterHappensRemaining.ReduceRemainingCountByOne ();
	}
	
	public string GetDescription(){
		return this.encounterDescription;
	}
}
