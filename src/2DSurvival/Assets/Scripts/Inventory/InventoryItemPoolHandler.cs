using UnityEngine;

public class InventoryItemPoolHandler : MonoBehaviour {

	public Transform hiddenInventory;
	public Transform visibleInventory;
	public int index = 0;
	public InventoryItem[] inventoryItems;

	void OnEnable() {
		Messenger.AddListener("closedSelectedInventoryItemScreen", OnClosedSelectedInventoryItemScreen);
    }
    
    void OnDisable() {
         Messenger.RemoveListener("closedSelectedInventoryItemScreen", OnClosedSelectedInventoryItemScreen);
    }

	void OnClosedSelectedInventoryItemScreen(){
		// after you close the inventory items screen,
      	// your inventory might have changed, so we have change ui to match this
      	// also maybe move it to the hidden inventory if nothing is left

       	UpdatePoolUI();
	}

	void UpdatePoolUI(){
		foreach (InventoryItem item in inventoryItems){
			if (item != null && item.multipleRemaining != null){
				if (item.multipleRemaining.HasNothingRemaining()){
					item.transform.SetParent(hiddenInventory);
				} else {
					item.UpdateUI();
				}
			}

		}
	}
	
	public void BeginPooling(){
		index = 0;
	}


    public void AddToPool(MultipleRemaining remaining){
    	if (index >= inventoryItems.Length){
    		Debug.LogWarning("limit reached... returning without inventory update");
    		return;
    	}
    	
		inventoryItems[index].PopulatePooled(remaining);
		inventoryItems[index].gameObject.transform.SetParent(visibleInventory);
		index++;
	}

	public void EndPooling(){
		while (index < inventoryItems.Length){
			inventoryItems[index].gameObject.transform.SetParent(hiddenInventory);
			index++;
		}

		UpdatePoolUI();
	}
}
