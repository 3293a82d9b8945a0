/*
 * Fills a Text with the gear consumed by the recipe currently selected in this object's
 * CraftingHandler. It refreshes when "CraftingCompleted" is broadcast or when
 * UpdateTrapResourcesText is called directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ListTrapMakingResources : MonoBehaviour {
	public GameObject trapResourcesText;
	private CraftingHandler trapHandler;
	public Text trapresourcesText;

	void Start() {
		trapHandler = gameObject.GetComponent<CraftingHandler>();
	}

	public void UpdateTrapResourcesText() {
		trapresourcesText.text = GetRequiredText();
	}

	void OnEnable() {
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
	}

	private void OnCraftingCompleted() {
		UpdateTrapResourcesText();
	}

	private string GetRequiredText() {
		GameObject selectedTrap = trapHandler.GetSelectedRecipe();
		// When no recipe is selected, the text shows "(not enough)" instead of a gear list.
		if (selectedTrap == null) { return "(not enough)"; }
		Craftable trapCraftable = selectedTrap.GetComponent<Craftable>();
		RequiredGear[] required = trapCraftable.GetConsumesGear();
		string value = string.Empty;

		// Joins each gear's consumes text with ", ". For example, two items give "A, B, " before
		// the trim below.
		foreach(RequiredGear gear in required) {
			value += gear.GetConsumesText() + ", ";
		}
		// Drops the trailing separator. With no required gear the string stays empty.
		if (value.Length > 2) {
			value = value.Remove(value.Length-2);
		}
		return value;
	}
}
