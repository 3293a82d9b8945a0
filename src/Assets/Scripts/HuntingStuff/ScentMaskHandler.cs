/*
 * Reports whether any scent mask item remains, and the hunting modifier it grants.
 */
using UnityEngine;

public class ScentMaskHandler : MonoBehaviour {

	public MultipleRemaining scentMaskItem;

	public bool GetHasScentMask(){

		if (scentMaskItem.HasNothingRemaining()){
			return false;
		}
		return true;
	}

	public int GetScentMaskModifier(){


		// A flat 20 with any mask left, otherwise 0.
		if (scentMaskItem.HasOneOrMoreRemaining()){
			return 20;
		}
		return 0;
	}


}
