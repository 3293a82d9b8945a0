/*
 * Tracks stamina, which drops one point per game minute, rises after resting and falls to 100
 * after spoiled food. FixedUpdate caps it at 1000, eases the displayed value toward it and
 * broadcasts a single death message once it reaches zero. Update shows the displayed value as a
 * percentage, red while the real value is below the very-low limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stamina : MonoBehaviour {

	public int min = 0;
	public int max = 1000;
	public int currentStamina = 1500;
	public int displayStamina = 0;
	public int veryLowLimit = 300;

	public Text staminaText;
	private Shelter shelter;
	private bool isDead;

	void Start() {
		Reset();
		shelter = gameObject.GetComponent<Shelter>();
	}

	void OnEnable() {
		Messenger.AddListener("RestingCompleted", OnCompletedResting);
		Messenger.AddListener("AteSpoiledFood", OnAteSpoiledFood);
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutePassed);
	}

	void OnDisable() {
		Messenger.RemoveListener("RestingCompleted", OnCompletedResting);
		Messenger.RemoveListener("AteSpoiledFood", OnAteSpoiledFood);
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutePassed);
	}

	private void OnCompletedResting() {
		// Better shelter gives more rest, so a condition of 2 adds 250.
		int repleteness = 150 +  (50 * shelter.GetCurrentCondition());
		Increase(repleteness);
	}

	private void OnAteSpoiledFood() {
		// do not kill the player, but leave him at a stamina of 100
		if (currentStamina > 100) {
			// Reducing by the excess lands exactly on 100, so 640 drops by 540.
			int reduceBy = currentStamina - 100;
			Reduce(reduceBy);
		}
	}

	private void OnGameTimeMinutePassed(int minutes) {
		Reduce(minutes);
	}

	private bool IsVeryLow() {
		if (currentStamina < veryLowLimit) {
			return true;
		}
		return false;
	}

	private void Reset() {
		// The start value of 1500 to 1999 is always above max, so the first FixedUpdate cuts it to
		// 1000.
		currentStamina = Random.Range(1500, 2000);
		displayStamina = 0;
	}

	void FixedUpdate() {
		if (currentStamina > max) {
			currentStamina = max;
		}

		if (displayStamina < currentStamina - 50) {
			displayStamina = displayStamina + 25;
		}

		if (displayStamina > currentStamina + 50) {
			displayStamina = displayStamina - 25;
		}

		if (displayStamina < currentStamina) {
			displayStamina = displayStamina + 1;
		} else if (displayStamina > currentStamina) {
			displayStamina = displayStamina - 1;
		}

		if (displayStamina < 0) {
			displayStamina = 0;
		}

		if (currentStamina <= 0) {
			displayStamina = 0;
			if (!isDead) {
				Messenger.Broadcast("DiedByStamina");
				isDead = true;
			}
		}
	}

	void Update () {
		int percentageStamina = displayStamina / 10 ;
		staminaText.text = "STAMINA: " + percentageStamina.ToString() + "%";
		if (IsVeryLow()) {
			staminaText.color = new Color(1.0f, 0.25f, 0.25f);
		} else {
			staminaText.color = new Color(0.53f, 0.53f, 0.53f);
		}
	}

	private void Reduce(int value) {
		// There is no lower bound here, so stamina may go negative; FixedUpdate only clamps the
		// displayed value.
		currentStamina = currentStamina - value;
	}

	private void Increase(int value) {
		currentStamina = currentStamina + value;
	}
}
