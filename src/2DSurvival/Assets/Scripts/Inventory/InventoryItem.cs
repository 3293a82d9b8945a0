/*
 * Binds one inventory row's Text fields to a MultipleRemaining entry. PopulatePooled attaches the
 * entry and fills in its name, weight and count. After that, UpdateUI refreshes weight and count
 * in place, and the getters report the entry's weight and the carry space it adds.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour {

	public Text itemNameUI;
	public Text weightUI;
	public Text remainingUI;

	public MultipleRemaining multipleRemaining;
	public GameObject uiGO;
	
	
	public void PopulatePooled(MultipleRemaining remaining){
		multipleRemaining = remaining;
		itemNameUI.text = multipleRemaining.GetItemName().ToUpper();
		UpdateWeight();
		UpdateRemaining();
	}
	public void UpdateUI(){
		if (multipleRemaining != null){
			UpdateWeight();
			UpdateRemaining();
		}
	}
	public string GetTitle(){
		return multipleRemaining.GetItemName();
	}
	public void UpdateWeight(){
		weightUI.text = multipleRemaining.GetWeight().ToString();
	}
	public int GetIncreaseCarrySpace(){
		// Scales by the count held. For example, an entry adding 5 carry space with 3 remaining
		// yields 15.
		return multipleRemaining.increasesCarryingSpace * multipleRemaining.GetRemainingCount();
	}
	public int GetTotalWeight(){
		return multipleRemaining.GetWeight();
	}
	public void UpdateRemaining(){
		remainingUI.text = multipleRemaining.GetRemainingCount().ToString() + " 剩余的";
	}

	
}
