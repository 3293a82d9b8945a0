/*
 * At Start, fills each assigned text with the profile file status for player slots 1, 2 and 3.
 * Unassigned texts are skipped, and nothing happens when no PlayerProfile instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

// used in character selection screen
public class CheckIfPlayerFileExists : MonoBehaviour 
{
	public Text playerFileInfoPlayer1;
	public Text playerFileInfoPlayer2;
	public Text playerFileInfoPlayer3;

	void Start () 
	{
		if ( PlayerProfile.Instance != null )
		{
			if (playerFileInfoPlayer1 != null)
			{
				playerFileInfoPlayer1.text = PlayerProfile.Instance.GetPlayerProfileFileExistText(1);
			}
			
			if (playerFileInfoPlayer2 != null)
			{
				playerFileInfoPlayer2.text = PlayerProfile.Instance.GetPlayerProfileFileExistText(2);
			}
			
			if (playerFileInfoPlayer3 != null)
			{
				playerFileInfoPlayer3.text = PlayerProfile.Instance.GetPlayerProfileFileExistText(3);
			}
		}
	}
}
