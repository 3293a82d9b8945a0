/*
 * Clears the new-game flag in PlayerPrefs by writing 0 under GameStateHandler's key.
 */
using UnityEngine;

public class LoadGameHandler : MonoBehaviour 
{		
	public void ContinueExistingGame()
	{
		PlayerPrefs.SetInt(GameStateHandler.PLAYERPREFS_ISNEWGAMESELECTED, 0);
	}
}
