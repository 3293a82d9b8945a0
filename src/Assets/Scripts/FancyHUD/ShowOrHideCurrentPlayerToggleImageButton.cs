/*
 * Shows the portrait toggle object only when the current profile allows changing the portrait
 * image. It checks at Start and on each "ChangedPlayer" message received while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOrHideCurrentPlayerToggleImageButton : MonoBehaviour
{
    public GameObject togglePlayerPortraitGO;

	
	void OnEnable()
	{
		Messenger.AddListener("ChangedPlayer", ShowOrHideButton);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("ChangedPlayer", ShowOrHideButton);
	}

	void Start ()
	{
	    ShowOrHideButton();
	}
	
	private void ShowOrHideButton()
	{
	    if (PlayerProfile.Instance.GetAllowChangingPlayerPortraitImage())
	    {
	        togglePlayerPortraitGO.SetActive(true);
        }
        else
        {
            togglePlayerPortraitGO.SetActive(false);
        }
	}

}
