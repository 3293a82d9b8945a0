/*
 * Shows or hides the inventory panel by reparenting it under a visible or hidden container.
 * ToggleInventory flips isVisible, whereas direct Show and Hide calls leave it unchanged.
 */
using UnityEngine;

public class InventoryShowHideHandler : MonoBehaviour {

	public Transform hiddenInventory;
	public Transform visibleInventory;
	public Transform inventory;
	public bool isVisible;

	public void ToggleInventory(){
		if (isVisible){
			HideInventory();
		} else {
			ShowInventory();
		}
		isVisible = ! isVisible;
	}

	public void ShowInventory(){
		inventory.SetParent(visibleInventory);
	}

	public void HideInventory(){
		inventory.SetParent(hiddenInventory);
	}
}
