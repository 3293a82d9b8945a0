/*
 * Shows a short uppercase message in a HUD panel with a warning or default background colour, and
 * hides it 4.5 seconds after the latest message. Notify and ShowWarning set the colour, then share
 * ShowMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// displays small notifications on hud / UI
public class SmallNotificationHandler : MonoBehaviour 
{
	public GameObject smallNotificationGO;
	public Text messageText;
	public Image backgroundImage;

	public bool coRoutineIsRunning = false;


	public Color warningColor;
	public Color defaultColor;

	public void ShowWarning( string message )
	{
		backgroundImage.color = warningColor;
		ShowMessage(message);
	}

	void ShowMessage( string message )
	{
		messageText.text = message.ToUpper();
		smallNotificationGO.SetActive(true);

		// a new message stays its full time
		StopCoroutine("HideDelayed");
		// Stopping first means an earlier message's timer cannot hide a newer message early.
		StartCoroutine("HideDelayed");
	}

	public void Notify( string message )
	{
		backgroundImage.color = defaultColor;
		ShowMessage(message);
	}

	IEnumerator HideDelayed()
	{
		coRoutineIsRunning = true;

		float waitTime = 4.5f;
		yield return new WaitForSeconds (waitTime);
		smallNotificationGO.SetActive (false);

		coRoutineIsRunning = false;
	}
}
