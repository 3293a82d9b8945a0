/*
 * Runs the game clock and the survival changes tied to it. Once per real second, Update advances
 * currenttime by the multiplier and applies body temperature gains and losses. Every frame it also
 * updates the weather flags, flips between day and night at 720 and rewrites the remaining-time
 * labels. Other scripts speed time up with TimeGoesFaster and report heavy work through
 * SetIsDoingHeavyWork.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gametime : MonoBehaviour {
    public int currenttime;
    public int daylightleft;

    public float daylightTimer;

    private int maxtime = 720;
    public bool isDay = true;
    private int multiplier = 1;
    private Text dayOrNightRemaining;
    private Text dayOrNightTitle;
    private int nextbadweather;
    private int nextgoodweather;

    private Calories calories;
    private BodyTemperature bodyTemperature;
    private Campfire campfire;
    private Stamina stamina;
    private Shelter shelter;
    public BadWeather snowingHeavily;
    public BadWeather strongWind;
    public BadWeather freezingCold;
    private bool isDoingHeavyWork;
    private int coldthisnighttimeBegin;
    private int coldthisnighttimeEnd;

    public void SetIsDoingHeavyWork(bool value) {
        isDoingHeavyWork = value;
    }

    // Use this for initialization
    private void Start() {
        currenttime = Random.Range(400, 500);
        daylightTimer = Time.time + 1;

        GameObject survivor = GameObject.FindWithTag("Survivor");
        calories = survivor.GetComponent<Calories>();
        bodyTemperature = survivor.GetComponent<BodyTemperature>();
        campfire = survivor.GetComponent<Campfire>();
        stamina = survivor.GetComponent<Stamina>();
        shelter = survivor.GetComponent<Shelter>();
        nextbadweather = Random.Range(0, 400);
        dayOrNightTitle = GameObject.FindWithTag("DayNightTitle").GetComponent<Text>();
        dayOrNightRemaining = GameObject.FindWithTag("DayNightHoursRemaining").GetComponent<Text>();
    }

    private void OnEnable() {
        daylightTimer = Time.time + 1;
    }

    private void DayNightChangeCheck() {
        if (currenttime >= maxtime) {
            isDay = !isDay;

            // Subtracting keeps any overshoot: with multiplier 10, 715 ticks to 725, which becomes
            // 5 of the new phase. Each switch also schedules a new wind roll at 0–399 and a cold
            // window from 0–199 to 520–719.
            currenttime = currenttime - maxtime;
            nextbadweather = Random.Range(0, 400);
            coldthisnighttimeBegin = Random.Range(0, 200);
            coldthisnighttimeEnd = Random.Range(maxtime - 200, maxtime);
        }
    }

    private void WeatherCheck() {
        // Freezing cold applies only inside the night's cold window, and it is re-evaluated every
        // frame.
        if (isDay == true) {
            freezingCold.SetBadWeatherOff();
        }else{
            if (currenttime > coldthisnighttimeBegin && currenttime < coldthisnighttimeEnd) {
                freezingCold.SetBadWeatherOn();
            }else{
                freezingCold.SetBadWeatherOff();
            }
        }

        if (currenttime >= nextbadweather) {
            if (isDay == true) {
                strongWind.WeatherRoll(40);
                nextgoodweather = nextbadweather + Random.Range(50, 200);
                // 99999 puts the next roll beyond any time in this phase, so only one wind roll
                // happens until DayNightChangeCheck schedules another.
                nextbadweather = 99999;
            } else {
                strongWind.WeatherRoll(80);
                nextgoodweather = nextbadweather + Random.Range(100, 300);
                nextbadweather = 99999;
            }
        }

        // nextgoodweather starts at 0 and is set only by a roll, so before the first roll both
        // flags are reset every frame.
        if (currenttime > nextgoodweather) {
            strongWind.ResetWeather();
            snowingHeavily.ResetWeather();
        }
    }

    private void IncreaseTime() {
        currenttime = currenttime + 1 * multiplier;
    }

    private void UpdateBodyTemperature() {
        if (campfire.isHot()) {
            bodyTemperature.Increase(6 * multiplier);
        }else if (campfire.isWarm()) {
            bodyTemperature.Increase(2 * multiplier);
        }

        if (isDoingHeavyWork) {
            bodyTemperature.Increase(1 * multiplier);
        }

        if (freezingCold.IsOn()) {
            int scale = Random.Range(0, 100);
            // shelter.currentCondition acts as a percent chance of the milder loss: 70 means a 70
            // in 100 chance of losing 2 rather than 8 per multiplier.
            if (scale < shelter.currentCondition) {
                bodyTemperature.Reduce(2 * multiplier);
            } else {
                bodyTemperature.Reduce(8 * multiplier);
            }
        }

        bodyTemperature.Reduce(1 * multiplier);
    }

    private void UpdateDarknessRemainingText() {
        int minutesRemaining = maxtime - currenttime;
        int hoursRemaining = minutesRemaining / GameTimeTicks.MINUTES_PER_HOUR;
        int minutesRemainder = minutesRemaining % GameTimeTicks.MINUTES_PER_HOUR;
        int displayRemainingHours = hoursRemaining;
        // A remainder over 30 rounds the shown hours up, but zero whole hours always shows "less
        // than an hour".
        if (minutesRemainder > 30) {
            displayRemainingHours++;
        }
        string titleAppend = "about " + displayRemainingHours.ToString() + " hours";

        if (hoursRemaining == 0) {
            titleAppend = "less than an hour";
        }

        if (isDay == true) {
            dayOrNightTitle.text = "DAYLIGHT REMAINING";
        } else {
            dayOrNightTitle.text = "NIGHT REMAINING";
        }
        dayOrNightRemaining.text = titleAppend;
    }

    // Update is called once per frame
    private void Update() {
        if (daylightTimer < Time.time) {
            // Adds one to the old deadline, so after a stall the following frames each advance one
            // tick until the timer catches up.
            daylightTimer = daylightTimer + 1;
            IncreaseTime();
            UpdateBodyTemperature();
        }
        WeatherCheck();
        DayNightChangeCheck();

        UpdateDarknessRemainingText();
    }

    public void TimeGoesFaster(int newMultiplier) {
        multiplier = newMultiplier;
    }

    public void ReturnToNormalTime() {
        multiplier = 1;
    }
}
