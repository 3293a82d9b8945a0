/*
 * Intro-style screen: a click prompt appears after one second, and the first left click after that
 * swaps the visible texts, broadcasts LoadingNextScene and loads nextLevelName half a second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClickToLoadNextScene : MonoBehaviour {
    public string nextLevelName = "survival";
    public GameObject textsToHide;
    public GameObject textToShow;
    public GameObject clickToStartNewGameGO;

    /// <summary>
    /// Clicks before this time, one second after Start, are ignored, which matches the delay before
    /// the prompt is shown.
    /// </summary>
    private float allowMouseClickTime;
    /// <summary>
    /// Set on the first accepted click, so more clicks during the half-second delay start no second
    /// load or broadcast.
    /// </summary>
    public bool triggered;

    // Use this for initialization
    private void Start() {
        allowMouseClickTime = Time.time + 1.0f;
        StartCoroutine("ShowClickToStartNew");
    }

    // Update is called once per frame
    private void Update() {
        if (Input.GetMouseButtonDown(0) && Time.time > allowMouseClickTime) {
            if (triggered == false) {
                textsToHide.SetActive(false);
                textToShow.SetActive(true);
                triggered = true;
                StartCoroutine("LoadNextLevelDelay");
                Messenger.Broadcast("LoadingNextScene");
            }
        }
    }

    private void OnEnable() {
        Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
    }

    private void OnDisable() {
        Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
    }

    private void OnLoadingNextScene() {
    }

    private IEnumerator ShowClickToStartNew() {
        yield return new WaitForSeconds(1.0f);
        clickToStartNewGameGO.SetActive(true);
    }

    private IEnumerator LoadNextLevelDelay() {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(nextLevelName);
    }
}
