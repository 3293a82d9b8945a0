using UnityEngine;

// an item's name and description as the inventory shows them
public class NameAndInformation : MonoBehaviour 
{
	public string itemName = string.Empty;
	public string description = string.Empty;
	public bool canBeThrownAway = true;

	public string GetItemName ()
	{
		return itemName;
	}

	public string GetDescription ()
	{
		return description;
	}
}
