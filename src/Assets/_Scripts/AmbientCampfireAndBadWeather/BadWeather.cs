/*
 * Holds a single on/off weather flag that other scripts set, clear or roll for, and Update mirrors
 * it every frame onto whether weatherText is visible.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BadWeather : MonoBehaviour {
    public bool isBadWeather;
    public Text weatherText;

    public bool IsOn() {
        return getIsBadWeather();
    }

    public bool getIsBadWeather() {
        return isBadWeather;
    }

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
        weatherText.gameObject.SetActive(isBadWeather);
    }

    public void SetBadWeatherOn() {
        isBadWeather = true;
    }

    public void SetBadWeatherOff() {
        isBadWeather = false;
    }

    /// <summary>
    /// Range(0, 100) on ints gives 0–99, so odds is a percent chance; a failed roll leaves the flag
    /// as it was rather than clearing it.
    /// </summary>
    public void WeatherRoll(int odds){
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll < odds) {
            isBadWeather = true;
        }
    }

    public void ResetWeather() {
        isBadWeather = false;
    }
}
