/*
 * Tracks the survivor's body warmth on a 0 to 1000 scale and shows it as a percentage. Each
 * game-time tick from the messenger warms the body while the campfire burns and cools it
 * otherwise, twice as fast in very cold weather. Every frame, Update caps the value, eases the
 * displayed figure toward it, turns the text red below the freezing limit and broadcasts a death
 * message once when warmth reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BodyTemperature : MonoBehaviour {
	public int bodyWarmth;
	private int min = 0;
	private int max = 1000;
	private int freezing = 300;
	private int hypothermia = 50;

	public Text bodytemperatureText;

	private Campfire campfire;
	public BadWeather veryCold;

	private bool isDead;
	private int displayBodyWarmth;
	public float nextReductionCheck;


	void OnEnable() {
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutePassed);
	}

	void OnDisable() {
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutePassed);
	}

	private void OnGameTimeMinutePassed(int minutes) {
		// find campfire
		if (campfire == null) {
			GameObject playerObject = GameObject.FindWithTag("Survivor");
			campfire = playerObject.GetComponent<Campfire>();
		}

		// A burning fire outweighs the weather: one minute adds 30, while very cold weather
		// removes 2 and normal weather 1.
		if (campfire.IsBurning()) {
			Increase(minutes * 30);
		} else if (veryCold.IsOn()) {
			Reduce(minutes * 2);
		} else {
			Reduce(minutes);
		}
	}

	void Start () {
		isDead = false;
		Reset();
	}

	public void Reset() {
		bodyWarmth = UnityEngine.Random.Range(500, max);
	}

	public bool IsFreezing() {
		if (bodyWarmth < freezing) {
			return true;
		}
		return false;
	}

	public bool HasHypothermia() {
		if (bodyWarmth < hypothermia) {
			return true;
		}
		return false;
	}

	public bool IsDead() {
		if (bodyWarmth <= min) {
			return true;
		}
		return false;
	}

	private void UpdateDisplayTemp() {
		// Gaps over 30 close by 21 per frame and smaller ones by 1, so a display of 0 climbs 21 a
		// frame toward 800.
		if (displayBodyWarmth < bodyWarmth - 30) {
			displayBodyWarmth = displayBodyWarmth + 20;
		}
		
		if (displayBodyWarmth > bodyWarmth + 30) {
			displayBodyWarmth = displayBodyWarmth - 20;
		}
		
		if (displayBodyWarmth < bodyWarmth) {
			displayBodyWarmth = displayBodyWarmth + 1;
		} else if (displayBodyWarmth > bodyWarmth) {
			displayBodyWarmth = displayBodyWarmth - 1;
		}
	}

	private void Update () {
		// Increase has no upper bound, so the cap is applied here each frame.
		if (bodyWarmth > max) {
			bodyWarmth = max;
		}

		UpdateDisplayTemp();
	
		int percentageBodyTemperature = displayBodyWarmth / 10;
		bodytemperatureText.text = "BODY TEMPERATURE: " + percentageBodyTemperature.ToString() + "%";
		if (IsFreezing()) {
			bodytemperatureText.color = new Color(1.0f, 0.25f, 0.25f);
		} else {
			bodytemperatureText.color = new Color(0.53f, 0.53f, 0.53f);
		}

		if (IsDead() && !isDead) {
			Messenger.Broadcast("DiedByBodyTemperature");
			isDead = true;
		}
	}

	public void Reduce(int value) {
		bodyWarmth = bodyWarmth - value;

		if (bodyWarmth < 0) {
			bodyWarmth = 0;
		}
	}

	public void Increase(int value) {
		bodyWarmth = bodyWarmth + value;
	}
}
