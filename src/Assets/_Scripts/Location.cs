/*
 * Rolls random fishing, shelter and firewood values for a location and shows each as a rated label
 * with a good or bad colour on three UI Text fields. GenerateLocation is the public entry point:
 * it rolls all three values first and then refreshes the labels, so each label reads a freshly
 * rolled field. The Text fields are used without null checks, so they need to be assigned before
 * GenerateLocation runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Location : MonoBehaviour {
    // fishingPossibilities in %, 0 = no fishing
    public int fishingPossibilities;
    /// <summary>
    /// Rolled as 1 to 4; any other value leaves the shelter label unchanged, because the ladder has
    /// no final else.
    /// </summary>
    public int shelterBuildingModifier = 1;
    
   
    public int firewoodAvailability;

    public Text shelterBonusText, fishingBonusText, fireWoodBonusText;

    public Color goodLocationColor = new Color(0.3f, 0.55f, 0.2f);
    public Color badLocationColor = new Color(0.8f,  0.25f, 0.25f);

    // Use this for initialization
    void Start() {

    
    }

    // Update is called once per frame
    void Update() {

    }

    void UpdateShelterBonusText() {
        if (shelterBuildingModifier == 1) {
            shelterBonusText.text = "POOR LOCATION";
            shelterBonusText.color = badLocationColor;

        } else if (shelterBuildingModifier == 2) {
            shelterBonusText.text = "GOOD LOCATION";
            shelterBonusText.color = goodLocationColor;
        } else if (shelterBuildingModifier == 3) {
            shelterBonusText.text = "VERY GOOD LOCATION";
            shelterBonusText.color = goodLocationColor;
        } else if (shelterBuildingModifier == 4) {
            shelterBonusText.text = "EXCELLENT LOCATION";
            shelterBonusText.color = goodLocationColor;
        }


    }

    void UpdateFireWoodBonusText() {

        // Ranges: 25–49 is poor, 50–64 good, 65–79 very good, 80 and up excellent; for example, 70
        // fails the first two tests and reads very good.
        if (firewoodAvailability < 50) {
            fireWoodBonusText.text = "POOR LOCATION";
            fireWoodBonusText.color = badLocationColor;
        }

        else if (firewoodAvailability < 65) {
            fireWoodBonusText.text = "GOOD";
            fireWoodBonusText.color = goodLocationColor;
        }

        else if (firewoodAvailability < 80) {
            fireWoodBonusText.text = "VERY GOOD LOCATION";
            fireWoodBonusText.color = goodLocationColor;
        }

        else {
            fireWoodBonusText.text = "EXCELLENT LOCATION";
            fireWoodBonusText.color = goodLocationColor;
        }
    }

    void UpdateFishingBonusText() {

        // Ranges: 0 is not available, 1–19 poor, 20–64 good, 65 and up excellent.
        if (fishingPossibilities == 0) {
            fishingBonusText.text = "NOT AVAILABLE";
            fishingBonusText.color = badLocationColor;
        }

        else if (fishingPossibilities < 20) {
            fishingBonusText.text = "POOR LOCATION";
            fishingBonusText.color = badLocationColor;
        }

        else if (fishingPossibilities < 65) {
            fishingBonusText.text = "GOOD LOCATION";
            fishingBonusText.color = goodLocationColor;
        }

        else {
            fishingBonusText.text = "EXCELLENT LOCATION";
            fishingBonusText.color = goodLocationColor;
        }
    }


    void generateFishingPossibilities() {
        // Integer Random.Range excludes its max, so 51–99 pass (49 of 100 values); even then the
        // second roll can be 0 and show as not available.
        if (Random.Range (0, 100) > 50) {
            fishingPossibilities = Random.Range (0, 100);
        } else {
            fishingPossibilities = 0;
        }
    }

    void generateNaturalShelter() {
        // Max is exclusive, so this yields 1–4, the four cases in UpdateShelterBonusText.
        shelterBuildingModifier = Random.Range(1, 5);
    }

    void generateFirewoodAvailability() {
        // Yields 25–149, so every firewood rating can occur.
        firewoodAvailability = Random.Range(25, 150);
    }


    public void GenerateLocation() {

        generateFishingPossibilities();
        generateNaturalShelter();
        generateFirewoodAvailability();

        UpdateShelterBonusText();
        UpdateFireWoodBonusText();
        UpdateFishingBonusText();
    }


}
