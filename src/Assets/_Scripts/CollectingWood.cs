/*
 * While enabled, hands out a random wood find every 3–4 seconds, adding to the matching Item's
 * count, playing a sound and briefly showing what was found. OnEnable resets the timer and shows a
 * placeholder message, and each find starts a coroutine that hides the text after 1.75 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollectingWood : MonoBehaviour {
    public GameObject foundWoodTextGO;
    private Text foundWoodText;

    public float foundWoodTimer;

    public float reduceCaloriesTimer;

    public Item foundTinder;

    public Item foundTwigs;
    public Item foundSoftWood;
    public Item foundHardWood;

    private AudioSource audiosource;
    private MapLocation currentMapLocation;

    // Use this for initialization
    private void Start() {
        audiosource = gameObject.GetComponent<AudioSource>();
        foundWoodText = foundWoodTextGO.GetComponent<Text>();
    }

    private void OnEnable() {
        currentMapLocation = GameObject.FindWithTag("Survivor").GetComponent<TravelMapLocation>().currentLocationGO.GetComponent<MapLocation>();
        foundWoodTimer = Time.time + 3f + Random.Range(0f, 1f);
        // The first OnEnable runs before Start has cached foundWoodText, so the placeholder is
        // skipped on that first enable.
        if (foundWoodText != null) {
            foundWoodTextGO.SetActive(true);
            foundWoodText.text = "FOUND NOTHING YET...";
        }
    }

    private void OnDisable() {
        foundWoodTextGO.SetActive(false);
    }

    // Update is called once per frame
    private void Update() {
        if (foundWoodTimer < Time.time) {
            // Adds to the old deadline rather than to Time.time, so finds keep a steady cadence
            // even when a frame runs late.
            foundWoodTimer = foundWoodTimer + 3f + Random.Range(0f, 1f);

            foundWoodTextGO.SetActive(true);
            StartCoroutine("hideText");

            int foundWhat = UnityEngine.Random.Range(0, 100);
            string displayText = string.Empty;
            // From a 0–99 roll: 0–39 gives tinder (40%), 40–74 softwood (35%) and 75–99 hardwood
            // (25%).
            if (foundWhat < 40) {
                foundTinder.IncreaseRemainingCount();
                displayText = "Found dry tinder material";
            } else if (foundWhat < 75) {
                foundSoftWood.IncreaseRemainingCount();
                displayText = "Found softwood";
            } else {
                displayText = "Found hardwood";
                foundHardWood.IncreaseRemainingCount();
            }

            int twigChance = UnityEngine.Random.Range(0, 100);
            // Twigs are an extra on top of the main find, granted on rolls of 51–99, which is 49
            // in 100.
            if (twigChance > 50) {
                displayText += " and twigs";
                foundTwigs.IncreaseRemainingCount();
            }

            foundWoodText.text = displayText;

            audiosource.Play();
        }
    }

    private IEnumerator hideText() {
        yield return new WaitForSeconds(1.75f);
        foundWoodTextGO.SetActive(false);
    }
}
