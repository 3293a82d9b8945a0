using UnityEngine;

public class InventoryButtonShowHandler : MonoBehaviour
{
    public GameObject inventoryButtonGO;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
}
