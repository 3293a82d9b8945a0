/*
 * Decides which recipe UI entries are craftable by moving their transforms under the
 * can-be-crafted parent. Survivor or extreme recipes move there unless the difficulty is camper.
 * Special recipes go there or to the not-available parent, depending on whether their required
 * starting gear has any count. Full-game recipes move there when the full game is bought or when
 * no IAP handler exists.
 */
using UnityEngine;

public class SpecialCraftingRecipes : MonoBehaviour 
{
	public ShowSpecialCraftingRecipe[] specialCraftingRecipes;
	public Transform canBeCraftedParentTransform;
	public Transform notAvailableForCraftingTransform;
	public Transform survivorOrExtremeCraftingRecipesTransform;
	public Transform fullgameCraftingRecipesTransform;
	public GameDifficulty gamedifficulty;

	public void Populate()
	{
		PopulateSurvivorCraftingRecipes();
		PopulateSpecialCraftingRecipes();
		PopulateFullGameCraftingRecipes();
	}

	void PopulateFullGameCraftingRecipes()
	{
		// skipping this if expansion pack not bought - this enables these recipes when expansion has been bought
		if (IAPhandler.Instance != null && IAPhandler.Instance.HasBoughtFullGame() == false)
			return;

		// Child 0 is taken on each pass because SetParent removes it from this parent, shrinking
		// childCount until the loop ends; a second Populate finds this source empty and moves
		// nothing.
		while ( fullgameCraftingRecipesTransform.childCount > 0 )
		{
			Transform child = fullgameCraftingRecipesTransform.GetChild(0);
			Debug.Log("processing child:"+child.gameObject.name);
			child.SetParent(canBeCraftedParentTransform,false);
		}
	}

	void PopulateSpecialCraftingRecipes()
	{
		for ( int i = 0; i < specialCraftingRecipes.Length; i++ )
		{
			ShowSpecialCraftingRecipe recipe = specialCraftingRecipes[i];

			if ( recipe.HasRequiredGear())
			{
				recipe.GetRecipeUITransform().SetParent(canBeCraftedParentTransform,false);
			}
			else
			{
				recipe.GetRecipeUITransform().SetParent(notAvailableForCraftingTransform,false);
			}
		}
	}

	void PopulateSurvivorCraftingRecipes()
	{
		if ( gamedifficulty.IsCamperDifficulty())
		{
			return;
		}

		while ( survivorOrExtremeCraftingRecipesTransform.childCount > 0 )
		{
			Transform child = survivorOrExtremeCraftingRecipesTransform.GetChild(0);
			Debug.Log("processing child:"+child.gameObject.name);
			child.SetParent(canBeCraftedParentTransform,false);
		}
	}
}

/// <summary>
/// Serializable so that each entry of the specialCraftingRecipes array can be set in the inspector.
/// </summary>
[System.Serializable]
public class ShowSpecialCraftingRecipe
{
	public MultipleRemaining requiredStartingGear;
	public Transform craftingRecipeUItransform;

	public bool HasRequiredGear()
	{
		if ( requiredStartingGear.HasOneOrMoreRemaining())
		{
			return true;
		}
		return false;
	}

	public Transform GetRecipeUITransform()
	{
		return craftingRecipeUItransform;
	}
}
