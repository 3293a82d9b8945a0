/*
 * Opens a fixed Google Play store page through Application.OpenURL.
 */
using UnityEngine;

public class GoToGooglePlay : MonoBehaviour 
{
	public void OpenGooglePlayURL()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.survive");
	}
}
