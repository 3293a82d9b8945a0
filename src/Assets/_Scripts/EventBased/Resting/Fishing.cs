/*
 * Simulates fishing while the component is enabled by showing a result message at randomized
 * intervals. While the location still has fish, each catch adds one to the gotFish counter, lowers
 * the fish left and plays the sound. Once no fish are left, only a longer-lived notice appears. A
 * coroutine hides the message again after each check.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fishing : MonoBehaviour {
    public GameObject gotFishGO;
    private Text gotFishText;

    public float gotFishTimer;
    public MultipleRemaining gotFish;
    private AudioSource audiosource;
    public int fishNextLocationDistance;
    public int fishLeftInThisLocation = 3;

    public void ResetFishLeftInThisLocation(){
        // Integer Range excludes its upper bound, so this gives 1 or 2, never 3.
        fishLeftInThisLocation = UnityEngine.Random.Range(1, 3);
    }

    // Use this for initialization
    private void Start() {
        audiosource = gameObject.GetComponent<AudioSource>();
        gotFishText = gotFishGO.GetComponent<Text>();
    }

    private void OnEnable() {
        // The first check falls 5 to 10 seconds after enabling.
        gotFishTimer = Time.time + 5f + Random.Range(0f, 5f);
    }

    private void OnDisable() {
        gotFishGO.SetActive(false);
    }

    // Update is called once per frame
    private void Update() {
        if (gotFishTimer < Time.time) {
            // Adding 3 to 8 seconds to the old due time rather than to Time.time keeps the
            // schedule steady when a frame runs late.
            gotFishTimer = gotFishTimer + 3f + Random.Range(0f, 5f);
            gotFishGO.SetActive(true);
            if (fishLeftInThisLocation > 0) {
                StartCoroutine("hideText");
                gotFish.IncreaseRemainingCountByOne();
                gotFishText.text = "CATCHED A FISH";

                fishLeftInThisLocation--;
                audiosource.Play();
            }else{
                StartCoroutine("hideTextLong");
                gotFishText.text = "NO MORE FISH IN THIS LOCATION";
            }
        }
    }

    private IEnumerator hideTextLong() {
        yield return new WaitForSeconds(2.75f);
        gotFishGO.SetActive(false);
    }

    private IEnumerator hideText() {
        yield return new WaitForSeconds(1.75f);
        gotFishGO.SetActive(false);
    }
}
