/*
 * Builds one tab's list of inventory entries and shows them through the pool handler. Populate
 * must run first: it copies from the save data each entry whose tab flags match this tab's flags.
 * OpenInventory then passes the entries with at least one remaining into the pooled rows, between
 * BeginPooling and EndPooling. The two Get methods recompute the weight taken and the added carry
 * space from the same list on every call.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryTabHandler : MonoBehaviour {

	public Transform SurvivorGearTransform;
	public InventoryItemSelectHandler inventoryItemSelectHandler;
	public SaveDataArray remainingArray;

	public bool isAllTab;
	public bool isWaterTab;
	public bool isFoodTab;
	public bool isGearTab;
	public bool isWoodTab;
	public bool isWildTab;

	public List<MultipleRemaining> multipleRemainingList;

	public int totalInventorySpaceTaken;
	public int totalIncreaseCarrySpace;
	
	public InventoryItemPoolHandler poolHandler;
		
	void Start(){
		if (remainingArray != null){
			
		} else {
			Debug.LogError ("really bad bad bad!", this);
		}

		if (inventoryItemSelectHandler != null){
			
		} else {
			Debug.LogError ("bad bad bad!", this);
		}
	}

	public void Populate(){
		multipleRemainingList = new List<MultipleRemaining>();
		PopulateMultipleRemainingList();
	}

	void PopulateMultipleRemainingList(){
		List<MultipleRemaining> saveData = remainingArray.GetMultipleRemainingList();

		// An entry is added once per matching flag pair, so a tab with several flags set can list
		// the same entry more than once.
		foreach (MultipleRemaining remaining in saveData){
			if (remaining.foodTab && isFoodTab){
				multipleRemainingList.Add(remaining);
			}
			if (remaining.waterTab && isWaterTab){
				multipleRemainingList.Add(remaining);
			}
			if (remaining.gearTab && isGearTab){
				multipleRemainingList.Add(remaining);
			}
			if (remaining.woodTab && isWoodTab){
				multipleRemainingList.Add(remaining);
			}
			if (remaining.allTab && isAllTab){
				multipleRemainingList.Add(remaining);
			}
			if (remaining.wildTab && isWildTab){
				multipleRemainingList.Add(remaining);
			}
		}
	}
	
	public void OpenInventory(){
		ShowInventoryItems();
	}
	
	public void UpdateInventoryItems(){
		totalInventorySpaceTaken = 0;
		totalIncreaseCarrySpace = 0;
		
		foreach (MultipleRemaining multi in multipleRemainingList){
			if (multi.HasOneOrMoreRemaining()){
				totalInventorySpaceTaken += multi.GetWeight();
				// Only entries with something remaining count toward either total. For example,
				// two held entries weighing 3 and 4 give 7 space taken.
				totalIncreaseCarrySpace += multi.GetIncreasesCarryingSpaceIfSomethingRemaining();
			}
		}
		
	}
	
	public int GetTotalIncreaseCarrySpace(){
		UpdateInventoryItems();
		return totalIncreaseCarrySpace;
	}
	
	public int GetTotalInventorySpaceTaken(){
		UpdateInventoryItems();
		return totalInventorySpaceTaken;
	}
	
	void ShowInventoryItems(){
		ShowMultipleRemainingItems();
	}

	
	void ShowMultipleRemainingItems(){
		poolHandler.BeginPooling();
		
		foreach (MultipleRemaining remaining in multipleRemainingList){
			if (remaining.HasOneOrMoreRemaining()){
				// Fills rows in list order; once the pool's rows run out, AddToPool skips the
				// remaining entries.
				poolHandler.AddToPool(remaining);
			}
		}

		poolHandler.EndPooling();
	}
	
}
