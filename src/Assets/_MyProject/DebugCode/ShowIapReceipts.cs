/*
 * Shows the IAP handler's receipts string in a text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowIapReceipts : MonoBehaviour 
{
	public Text text;
	IAPhandler iapHandler;

	// Use this for initialization
	void Start () 
	{
		iapHandler = IAPhandler.Instance;
		text.text = "IAP RECEIPTS: " + iapHandler.GetReceiptsAsString();
	}
}
