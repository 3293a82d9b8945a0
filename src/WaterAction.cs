using UnityEngine;

public class WaterAction : MonoBehaviour {
	
	public MultipleRemaining waterBottleEmptyGO;
	public MultipleRemaining waterBottleUnsafeWaterGO;

	private GenericActionHandler genericActionHandler;


	// Use this for initialization
	void Start () {
		// Requires an object tagged GenericActionHandler in the scene. FindWithTag returns null
		// otherwise, and the GetComponent call would throw.
		genericActionHandler = GameObject.FindWithTag ("GenericActionHandler").GetComponent<GenericActionHandler> ();
	}
	

	public void CollectWater(){
		//if we fill all bottles at once, or if we fill the last one we got, then we will say "your water bottle is now full"
		//it just sounds better...

		if(waterBottleEmptyGO.HasOneOrMoreRemaining()){

			// Recorded before the bottles are filled, because the empty count is zeroed below and
			// the message depends on the original count.
			bool hasOriginallyMoreThanOneEmptyBottle = true;
			if (waterBottleEmptyGO.GetRemainingCount () == 1) {
				hasOriginallyMoreThanOneEmptyBottle = false;
			}

			// Fills every empty bottle at once. For example, 3 empty becomes 3 unsafe and 0 empty.
			waterBottleUnsafeWaterGO.IncreaseRemainingCount (waterBottleEmptyGO.GetRemainingCount ());
			waterBottleEmptyGO.ReduceRemainingCountToZero ();
			
			//tell player that all bottles was filled
			if(hasOriginallyMoreThanOneEmptyBottle){
				genericActionHandler.ShowActionUI("COLLECTING WATER", "Your water bottles are now all full", 15, null);
			}else{
				genericActionHandler.ShowActionUI("COLLECTING WATER", "Your water bottle is now full", 15, null);
			}
		}else{
			genericActionHandler.ShowActionUI("ABOUT TO COLLECT WATER", "Oh, I don't have an empty bottle to fill.", 15, null);
		}
	}


}
