/*
 * ShowActionUI and its variants fill the action screen through ShowActionScreen, then advance
 * gametime by the given minutes, so the clock moves even when the time text is hidden. The pending
 * auto-close coroutine is kept in autoClose. Each new action screen or fail screen stops it first,
 * because CloseActionUI hides both screens and would otherwise close what was just shown. Clips
 * play on the one audioSource, and a null clip plays nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// the action result screen: shows what an action did and the time it took, and passes that time on the game clock
public class GenericActionHandler : MonoBehaviour
{
	public GameTimeTicks gametime;
	public SmallNotificationHandler notificationHandler;
	public AudioSource audioSource;

	[Header ("-- action screen --")]
	public GameObject actionScreenGO;
	public Text titleText;
	public Text descriptionText;
	public Text timeText;
	public float autoCloseSeconds = 2f;
	Coroutine autoClose;

	[Header ("-- fail screen --")]
	public GameObject failScreenGO;
	public Text failText;

	public void ShowActionUI (string title, string text, int minutes, AudioClip clip = null)
	{
		ShowActionScreen (title, text, GetTimeText (minutes));
		PlayClip (clip);
		gametime.increaseMinutes (minutes);
	}

	public void ShowActionUIbutHideTime (string title, string text, int minutes)
	{
		// No time text is shown, but the minutes still pass on the clock, and no clip is played.
		ShowActionScreen (title, text, string.Empty);
		gametime.increaseMinutes (minutes);
	}

	public void ShowActionUIandAutoClose (string title, int minutes)
	{
		ShowActionScreen (title, string.Empty, GetTimeText (minutes));
		gametime.increaseMinutes (minutes);
		// The handle is kept so that a later screen can stop this close before it fires.
		autoClose = StartCoroutine (CloseAfterSeconds (autoCloseSeconds));
	}

	/// <summary>
	/// Same as ShowActionUI with no clip.
	/// </summary>
	public void ShowForageOrShelterBuildingUI (string title, string text, int minutes)
	{
		ShowActionUI (title, text, minutes);
	}

	public void ShowFailScreen (string text, AudioClip clip = null)
	{
		if (autoClose != null) StopCoroutine (autoClose);
		failText.text = text;
		failScreenGO.SetActive (true);
		PlayClip (clip);
	}

	public void ShowNotification (string text)
	{
		notificationHandler.Notify (text);
	}

	public void PlayClipAfterSeconds (AudioClip clip, float seconds)
	{
		StartCoroutine (DelayedPlayClip (clip, seconds));
	}

	public void CloseActionUI ()
	{
		actionScreenGO.SetActive (false);
		failScreenGO.SetActive (false);
	}

	void ShowActionScreen (string title, string text, string time)
	{
		if (autoClose != null) StopCoroutine (autoClose);
		titleText.text = title;
		descriptionText.text = text;
		timeText.text = time;
		actionScreenGO.SetActive (true);
	}

	string GetTimeText (int minutes)
	{
		// With 60 minutes per hour, 135 minutes gives "2 H 15 MIN", 45 gives "45 MIN" and 60 gives
		// "1 H 0 MIN".
		int hours = minutes / GameTimeTicks.MINUTES_PER_HOUR;
		string text = string.Empty;
		if (hours > 0) text = hours + " H ";
		return text + minutes % GameTimeTicks.MINUTES_PER_HOUR + " MIN";
	}

	void PlayClip (AudioClip clip)
	{
		if (clip == null) return;
		audioSource.clip = clip;
		audioSource.Play ();
	}

	IEnumerator DelayedPlayClip (AudioClip clip, float seconds)
	{
		yield return new WaitForSeconds (seconds);
		PlayClip (clip);
	}

	IEnumerator CloseAfterSeconds (float seconds)
	{
		yield return new WaitForSeconds (seconds);
		CloseActionUI ();
	}
}
