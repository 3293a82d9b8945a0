/*
 * Resets the sibling Text to initialText at Start and each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearTextOnEnable : MonoBehaviour 
{
	private Text textComponent;
	public string initialText = string.Empty;
	
	
	void Start () 
	{
		ClearText ();
	}


	void ClearText ()
	{
		// Fetched here rather than in Start because OnEnable runs before Start.
		if (textComponent == null) textComponent = gameObject.GetComponent<Text> ();
		textComponent.text = initialText;
	}


	void OnEnable ()
	{
		ClearText ();
	}


	void Update () 
	{
		
	}
}
