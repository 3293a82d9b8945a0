using UnityEngine;

// the game's version: saved in the game-state file and sent with analytics and highscores
public class Version : MonoBehaviour
{
	public int versionNumber = 70;
	public string versionName = "0.7";

	public int GetVersionNumber()
	{
		return versionNumber;
	}

	public int GetVersion()
	{
		return GetVersionNumber();
	}

	public string GetVersionText()
	{
		return "VERSION " + versionName + " (" + versionNumber + ")";
	}
}
