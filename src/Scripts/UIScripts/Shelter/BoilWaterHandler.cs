/*
 * Turns every unsafe water bottle into a safe one in a single action. It shows a failure screen
 * when there are none, and otherwise an action screen that states how many bottles were purified.
 */
using UnityEngine;

public class BoilWaterHandler : MonoBehaviour {

    public MultipleRemaining unsafeWaterBottles;
    public MultipleRemaining safeWaterBottles;

    public GenericActionHandler genericActionHandler;

    public AudioClip boilwaterclip;

	/// <summary>
	/// Words the count for the message: 1 gives "one bottle" and 3 gives "3 bottles".
	/// </summary>
	string GetWaterBottlesText(int count){
		if (count == 1) {
			return "one bottle";
		} else {
			return count +" bottles";
		}
	}

	public void BoilWater(){
		if (unsafeWaterBottles.HasNothingRemaining ()) {
			genericActionHandler.ShowFailScreen ("I don't have any unsafe water with me.", null);
		} else {
			int countToTransfer = unsafeWaterBottles.GetRemainingCount();
			unsafeWaterBottles.ReduceRemainingCountBy (countToTransfer);
			safeWaterBottles.IncreaseRemainingCount(countToTransfer);
			genericActionHandler.ShowActionUI ("BOILING WATER", "Purified all my unsafe water. I now have " + GetWaterBottlesText(countToTransfer) + " full of purified water.",15,boilwaterclip);
		}
	}

}
