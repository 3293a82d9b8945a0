/*
 * Drives the water-collecting panel for whichever CollectWater source was last given to
 * SelectWaterSource. Each frame it copies that source's title, description, collection time and
 * required items into the text fields, and shows either the fill button or the missing-ingredients
 * notice depending on GetCanBeCrafted. FillEmptyBottles shows the action screen with the source's
 * collection time, then asks the source to collect.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterHandler : MonoBehaviour {

	public CollectWater selectedWaterSource;

	public MultipleRemaining emptyBottle;
	public Text recipeTitle;
	public Text recipeDescription;
	public Text timeNeeded;
	public Text requiresOrConsumes;

	public GameObject fillEmptyBottlesButton;
	public GameObject missingIngredients;

	private GenericActionHandler genericActionHandler;

	public void SelectWaterSource(CollectWater source){
		selectedWaterSource = source;
	}


	/// <summary>
	/// Refreshes every frame, so selectedWaterSource must already be set in the Inspector or
	/// through SelectWaterSource while this component is active.
	/// </summary>
	void Update(){
		UpdateTexts ();
	}
	private void UpdateTexts(){
		recipeTitle.text = selectedWaterSource.RecipeTitle;
		recipeDescription.text = selectedWaterSource.RecipeDescription;
		timeNeeded.text = "Time needed: " + selectedWaterSource.CollectTime.ToString () + " minutes";
		requiresOrConsumes.text = "Requires: " + selectedWaterSource.GetConsumesItemsText ();


		//check if we have all ingredients needed...
		if(selectedWaterSource.GetCanBeCrafted()){
			fillEmptyBottlesButton.SetActive (true);
			missingIngredients.SetActive (false);
		} else {
			fillEmptyBottlesButton.SetActive (false);
			missingIngredients.SetActive (true);
		}
	}

	// Use this for initialization
	void Start () {
		genericActionHandler = GameObject.FindWithTag ("GenericActionHandler").GetComponent<GenericActionHandler> ();
	}

	public void FillEmptyBottles(){
		
		int time = selectedWaterSource.GetTimeNeededToCollectWater ();
		genericActionHandler.ShowActionUI ("Collecting water", "Filled empty bottles", time, null);

		selectedWaterSource.DoCollectWater ();


	}
}
