using UnityEngine;

// used in character select & customize menu
public class TogglePlayerPortrait : MonoBehaviour 
{
	public void TogglePlayerImage()
	{
		PlayerProfile.Instance.TogglePlayerImage();

		Messenger.Broadcast("ToggledPlayerPortrait");
	}
}
