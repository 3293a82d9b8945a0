/*
 * Fills a recipe panel's text fields from its CraftingRecipe. Start writes the fixed fields once
 * (title, description, requirements, minutes) and then calls Populate. Populate is public, so the
 * stock-dependent fields (materials on hand, weight per item, count already held) can be refreshed
 * later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// POPULATES CRAFTABLE ITEMS UI
public class PopulateCraftingRecipeUI : MonoBehaviour 
{
	public CraftingRecipe craftingRecipe;
	public Text itemTitle;
	public Text itemDescription;
	public Text craftingRequires;
	public Text craftingTime;
	public Text materialsAvailable;
	public Text weight;
	public Text inInventory;

	void Start () 
	{
		itemTitle.text = "手艺 " + craftingRecipe.RecipeTitle.ToUpper();
		itemDescription.text = craftingRecipe.GetProducesGear().GetItemDescription();
		craftingRequires.text = "需要: " +craftingRecipe.GetConsumesItemsText();
		craftingTime.text= craftingRecipe.GetTimeNeededToCraft().ToString() + " 分钟";

		Populate();
	}

	public void Populate()
	{
		materialsAvailable.text = "我有: " + craftingRecipe.GetYouHaveComponentsText();
		weight.text = "占用空间: " + craftingRecipe.producesGear.GetWeightOfOne();

		if ( craftingRecipe.producesGear.HasOneOrMoreRemaining() )
		{
			inInventory.text = "已经在库存中 (" + craftingRecipe.producesGear.GetRemainingCount()+")";
		}
		else
		{
			// Blanks the line when none of the produced item is held.
			inInventory.text = string.Empty;
		}
	}
}
