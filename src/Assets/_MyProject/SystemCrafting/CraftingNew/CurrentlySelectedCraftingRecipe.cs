/*
 * Tracks which recipe is selected in the crafting view by its index among the children of the
 * craftable content transform. Next and previous move the index by one, scroll the content one
 * step the same way and take that child's recipe UI. Each change, and the end of scenario setup,
 * refreshes the display: the selected UI is populated, its recipe goes to the recipe handler, the
 * arrow at a reached end is hidden, and a disabled overlay shows when the recipe cannot be
 * crafted.
 */
using UnityEngine;

// handles crafting recipe selection in CRAFTING VIEW
public class CurrentlySelectedCraftingRecipe : MonoBehaviour 
{
	public CraftingContentScroller craftingContentScroller;
	public PopulateCraftingRecipeUI currentlySelectedRecipeUI;
	public CraftingRecipe currentlySelectedRecipe;
	public int indexOfSelectedRecipe = 0;
	public int indexMax;
	public Transform craftableContentTransform;
	public GameObject buttonScrollLeft;
	public GameObject buttonScrollRight;
	public CraftingRecipeHandler craftingRecipeHandler;
	public GameObject craftingDisabled;

	void OnEnable()
	{
		Messenger.AddListener("CompletedScenarioSetup", OnCompletedScenarioSetup );
	}

	void OnDisable()
	{
		Messenger.RemoveListener("CompletedScenarioSetup", OnCompletedScenarioSetup );
	}

	/// <summary>
	/// Sets indexMax to the last child index, so 5 recipes give 0 to 4; until this event, indexMax
	/// keeps its serialized value.
	/// </summary>
	void OnCompletedScenarioSetup()
	{
		// count number of items in craftable transform

		indexMax = craftableContentTransform.childCount - 1;

		UpdateCurrentlySelectedUI();
	}

	public void UpdateCurrentlySelectedUI()
	{		
		Debug.Log("updating current craftable item selection");

		// updated item name and description - selected ui item
		currentlySelectedRecipeUI.Populate();

		currentlySelectedRecipe = currentlySelectedRecipeUI.craftingRecipe;

		// UPDATE CRAFT RECIPE HANDLER SELECTION
		craftingRecipeHandler.SelectCraftingRecipe( currentlySelectedRecipe );

		// Index 0 is tested first, so with a single recipe (indexMax 0) the first-item case
		// applies.
		if ( indexOfSelectedRecipe == 0 )
		{
			// The activeSelf checks skip SetActive when an object is already in the wanted state.
			if ( buttonScrollLeft.activeSelf )
			{
				buttonScrollLeft.SetActive(false);
			}

			if ( buttonScrollRight.activeSelf == false )
			{
				buttonScrollRight.SetActive(true);
			}
		}
		else if ( indexOfSelectedRecipe == indexMax )
		{
			if ( buttonScrollLeft.activeSelf == false )
			{
				buttonScrollLeft.SetActive(true);
			}

			if ( buttonScrollRight.activeSelf )
			{
				buttonScrollRight.SetActive(false);
			}
		}
		else
		{
			if ( buttonScrollLeft.activeSelf == false )
			{
				buttonScrollLeft.SetActive(true);
			}
			
			if ( buttonScrollRight.activeSelf == false )
			{
				buttonScrollRight.SetActive(true);
			}
		}

		// CAN CRAFT ITEM ?

		if ( currentlySelectedRecipe.GetCanBeCrafted() == false )
		{
			if ( craftingDisabled.activeSelf == false)
			{
				craftingDisabled.SetActive(true);
			}
		}
		else
		{
			if ( craftingDisabled.activeSelf )
			{
				craftingDisabled.SetActive(false);
			}
		}
	}

	public void SelectNext()
	{
		if ( indexOfSelectedRecipe < indexMax )
		{
			indexOfSelectedRecipe++;
			craftingContentScroller.ScrollRight();

			// The index is advanced before GetChild, so the newly selected child is fetched.
			currentlySelectedRecipeUI = craftableContentTransform.GetChild(indexOfSelectedRecipe).gameObject.GetComponent<PopulateCraftingRecipeUI>();
	
			UpdateCurrentlySelectedUI();
		}
	}

	public void SelectPrevious()
	{
		if ( indexOfSelectedRecipe > 0 )
		{
			indexOfSelectedRecipe--;
			
			craftingContentScroller.ScrollLeft();
			
			currentlySelectedRecipeUI = craftableContentTransform.GetChild(indexOfSelectedRecipe).gameObject.GetComponent<PopulateCraftingRecipeUI>();

			UpdateCurrentlySelectedUI();
		}
	}
}
