using UnityEngine;

[RequireComponent (typeof (MultipleRemaining))]
public class CalculateTravelSpeed : MonoBehaviour  {
	private MultipleRemaining remaining;

	//we also use energy to slow down walking around on road etc
	public MultipleRemaining energy;
	public MultipleRemaining hikingShoes;
	public MultipleRemaining stomachPain;
	public MultipleRemaining ribCageWound;
	public MultipleRemaining legInjury;

	public int defaultTravelSpeed = 4;

	// Use this for initialization
	void Start () {
		remaining = this.gameObject.GetComponent<MultipleRemaining> ();
	}

	public int GetTravelSpeed(){



		int modifyTravelSpeedValue = 0;
		modifyTravelSpeedValue += defaultTravelSpeed;

		if(energy.HasOneOrMoreRemaining() ){
			modifyTravelSpeedValue++;
		}

		//example: hiking shoes are rugged and save energy, so we get additional travel speed...
		if(hikingShoes.HasOneOrMoreRemaining() ){
			modifyTravelSpeedValue++;
		}

		if (legInjury.HasOneOrMoreRemaining ()) {
			modifyTravelSpeedValue -= 3;
		}
		if(stomachPain.HasOneOrMoreRemaining()){
			modifyTravelSpeedValue -= 1;
		}
		if (ribCageWound.HasOneOrMoreRemaining ()) {
			modifyTravelSpeedValue -= 2;
		}

		//allow at least 1 per travel...
		if(modifyTravelSpeedValue < 1){
			modifyTravelSpeedValue = 1;
		}


		return modifyTravelSpeedValue;
	}


}
