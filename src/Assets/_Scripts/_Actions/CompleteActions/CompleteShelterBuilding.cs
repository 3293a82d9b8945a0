/*
 * Drives shelter building from action messages. Each DoingAction tick raises a counter: the first
 * tick always improves the shelter by one, and later ticks up to the current location's shelter
 * bonus improve it with a 40% chance, showing a short message and playing a sound. Ticks beyond
 * the bonus only clear the text. CompletedAction swaps the shown and hidden objects and resets the
 * counter. The location is read from the survivor each time the component is enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CompleteShelterBuilding : MonoBehaviour {
    public GameObject hideOnCompleted;
    public GameObject showOnCompleted;
    public GameObject resultContainer;
    public Text result;
    public Shelter shelter;
    public GameObject survivorGO;

    private MapLocation currentMapLocation;
    private AudioSource audioSource;
    private int doingActionCount;

    // Use this for initialization
    private void Start() {
    }

    private void OnEnable() {
        UpdateCurrentMapLocation();
        Messenger.AddListener("DoingAction", OnBuildingShelter);
        Messenger.AddListener("CompletedAction", OnCompletedBuildingShelter);
    }

    private void OnDisable() {
        Messenger.RemoveListener("DoingAction", OnBuildingShelter);
        Messenger.RemoveListener("CompletedAction", OnCompletedBuildingShelter);
    }

    private void OnCompletedBuildingShelter() {
        showOnCompleted.SetActive(true);
        hideOnCompleted.SetActive(false);
        doingActionCount = 0;
    }

    private IEnumerator ResetResultText() {
        yield return new WaitForSeconds(1.75f);
        result.text = string.Empty;
    }

    /// <summary>
    /// Fetches the AudioSource lazily, since Start does not cache it.
    /// </summary>
    private void PlayImprovedSound() {
        if (audioSource == null) {
            audioSource = gameObject.GetComponent<AudioSource>();
        }
        audioSource.Play();
    }

    private void OnBuildingShelter() {
        doingActionCount++;
        if (doingActionCount == 1) {
            result.text = "Improving...";
            ImprovedShelter();
        } else if (currentMapLocation.getShelterBonus() < doingActionCount) {
            result.text = string.Empty;
        } else {
            // Integer Range excludes 100, so the values 0 to 39 succeed, 40 out of 100.
            int chance = Random.Range(0, 100);
            if (chance < 40) {
                result.text = "Getting better...";
                ImprovedShelter();
                StartCoroutine("ResetResultText");
                result.gameObject.SetActive(true);

                PlayImprovedSound();
            }
        }
    }

    private void UpdateCurrentMapLocation() {
        if (survivorGO == null) {
            survivorGO = GameObject.FindWithTag("Survivor");
        }
        // Requires the survivor to carry a TravelMapLocation whose current location object has a
        // MapLocation.
        MapLocation location = survivorGO.GetComponent<TravelMapLocation>().currentLocationGO.GetComponent<MapLocation>();
        currentMapLocation = location;
    }

    private int ImprovedShelter() {
        if (survivorGO == null) {
            survivorGO = GameObject.FindWithTag("Survivor");
        }

        if (shelter == null) {
            shelter = survivorGO.GetComponent<Shelter>();
        }

        PlayImprovedSound();
        shelter.ImproveShelter(1);
        return 1;
    }
}
