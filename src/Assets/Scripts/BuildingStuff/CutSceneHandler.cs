/*
 * Runs a cutscene panel whose steps (dialogue lines, audio clips, event broadcasts, the end button
 * and closing) are each scheduled by a coroutine after a delay. BeginCutscene increments
 * cutsceneCounter, clears the dialogue, hides the end button, shows the panel and broadcasts
 * "CutSceneBegins". Most delayed coroutines save the counter when they start and do nothing if it
 * has changed by the time their delay ends, so steps queued for an earlier cutscene are dropped
 * once a new one begins. CloseCutScene broadcasts "CutSceneEnds" and hides the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class CutSceneHandler : MonoBehaviour
{
    public GameObject cutsceneGO;
    public GameObject endDialogueButtonGO;
    public Text continueButtonText;
    public Text dialogue;
    public GameObject introBackground;
    public AudioSource primarySource;
    public AudioSource secondarySource;
    /// <summary>
    /// Generation number that only BeginCutscene changes. For example, a line queued with a 3
    /// second delay during cutscene 4 is dropped if BeginCutscene runs 2 seconds later, because the
    /// counter is then 5.
    /// </summary>
    public int cutsceneCounter;
    public void PlayPrimaryClipAfterSeconds(AudioClip clip, float waitseconds)
    {
        StartCoroutine(DelayedPlayPrimaryAudio(clip, waitseconds));
    }
    IEnumerator DelayedPlayPrimaryAudio(AudioClip clip, float waitseconds)
    {
        // Saved before the wait so the check below can tell whether a newer cutscene started
        // during the delay.
        int cutsceneId = cutsceneCounter;
        yield return new WaitForSeconds(waitseconds);
        if (cutsceneId == cutsceneCounter)
        {
            primarySource.clip = clip;
            primarySource.Play();
        }
    }
    public void PlaySecondaryClipAfterSeconds(AudioClip clip, float waitseconds)
    {
        StartCoroutine(DelayedPlaySecondaryAudio(clip, waitseconds));
    }
    IEnumerator DelayedPlaySecondaryAudio(AudioClip clip, float waitseconds)
    {
        int cutsceneId = cutsceneCounter;
        yield return new WaitForSeconds(waitseconds);
        if (cutsceneId == cutsceneCounter)
        {
            secondarySource.clip = clip;
            secondarySource.Play();
        }
    }
    void Start()
    {
        if (cutsceneGO == null)
        {
            // Throwing ends Start early, so the end button is not hidden for this object.
            throw new UnityException("cutscene go is null: " + gameObject.name);
        }
        if (dialogue == null)
        {
            throw new UnityException("dialogue go is null: " + gameObject.name);
        }
        endDialogueButtonGO.SetActive(false);
    }
    public void SendEventAfterSeconds(string eventname, float delay)
    {
        StartCoroutine(DelayedEventBroadcast(eventname, delay));
    }
    public void AddDialogueAfterSeconds(string message, float delay)
    {
        StartCoroutine(DelayedDialogue(message, delay));
    }
    public void ShowIntroBackImmediately()
    {
        Debug.Log("showing intro back...");
        introBackground.SetActive(true);
    }
    public void HideIntroBackImmediately()
    {
        Debug.Log("hiding intro back...");
        introBackground.SetActive(false);
    }
    public void HideIntroBackAfterDelay()
    {
        StartCoroutine(DelayedHideIntroBack());
    }
    IEnumerator DelayedHideIntroBack()
    {
        // Uses a fixed two-second wait and no counter check, so the background is hidden even if
        // another cutscene has started in the meantime.
        yield return new WaitForSeconds(2);
        introBackground.SetActive(false);
    }
    public void AddButtonAfterSeconds(string message, float delay)
    {
        StartCoroutine(DelayedDialogue(message, delay));
    }
    public void EndCutsceneAfterDelay(string buttontext, float delay)
    {
        // The label is set at once, but the button only appears after the delay, and only if no
        // new cutscene has begun.
        continueButtonText.text = buttontext;
        StartCoroutine(DelayedShowCompleteButton(delay));
    }
    public void EndCutsceneWithoutShowingButtonAfterDelay(float delay)
    {
        endDialogueButtonGO.SetActive(false);
        StartCoroutine(DelayedCloseCutScene(delay));
    }
    public void BeginCutscene()
    {
        // Incrementing first makes every coroutine still pending from the previous cutscene drop
        // its action.
        cutsceneCounter++;
        Messenger.Broadcast("CutSceneBegins", MessengerMode.DONT_REQUIRE_LISTENER);
        dialogue.text = string.Empty;
        endDialogueButtonGO.SetActive(false);
        cutsceneGO.SetActive(true);
    }
    public void CloseCutScene()
    {
        // Does not change the counter, so steps already scheduled for this cutscene still run
        // after it closes.
        Messenger.Broadcast("CutSceneEnds", MessengerMode.DONT_REQUIRE_LISTENER);
        endDialogueButtonGO.SetActive(false);
        cutsceneGO.SetActive(false);
    }
    IEnumerator DelayedCloseCutScene(float waitseconds)
    {
        int cutsceneId = cutsceneCounter;
        yield return new WaitForSeconds(waitseconds);
        if (cutsceneId == cutsceneCounter)
        {
            CloseCutScene();
        }
    }
    IEnumerator DelayedDialogue(string message, float waitseconds)
    {
        // Saved before the wait; the text is written only if no new cutscene began during the
        // delay.
        int thisbelongsToCutscene = cutsceneCounter;
        yield return new WaitForSeconds(waitseconds);
        Debug.Log("cutscene counter is: " + cutsceneCounter);
        Debug.Log("this belongs to cutscene: " + thisbelongsToCutscene);
        if (thisbelongsToCutscene == cutsceneCounter)
        {
            dialogue.text = message;
        }
    }
    IEnumerator DelayedEventBroadcast(string eventmsg, float waitseconds)
    {
        // No counter check, so the event is broadcast even if the cutscene has since been replaced
        // or closed.
        yield return new WaitForSeconds(waitseconds);
        Debug.Log("DELAYED EVENT: " + eventmsg);
        Messenger.Broadcast(eventmsg, MessengerMode.DONT_REQUIRE_LISTENER);
    }
    IEnumerator DelayedShowCompleteButton(float waitseconds)
    {
        int cutsceneId = cutsceneCounter;
        yield return new WaitForSeconds(waitseconds);
        if (cutsceneId == cutsceneCounter)
        {
            endDialogueButtonGO.SetActive(true);
        }
    }
}
