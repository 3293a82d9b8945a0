/*
 * Tracks the player's calorie reserve. Eating adds calories, every game minute removes one, and
 * spoiled food drops the reserve to 200. Update caps the value at maxCalories and broadcasts
 * DiedByCalories once it falls below zero. It also writes displayCalories to the label, while
 * FixedUpdate moves that shown number toward the real one a step at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Calories : MonoBehaviour {
	
	public int displayCalories, maxCalories = 3000 , currentCalories = 1200, veryLowLimit= 500;
	
	public Text caloriesText;
	bool isDead;
	
	
	// Use this for initialization
	void Start () {
	
		Reset ();
	}
	
	public void Reset () {

		// Random.Range with ints excludes the upper bound, so the start value is 1500 to 2999; the
		// shown number restarts at 0 and counts up.
		currentCalories = 1500 + (Random.Range(0, 1500) );
		displayCalories = 0;
	}
	
	
	void FixedUpdate () {
	
		// Far from the target the number moves 25 plus the single step below, so from 0 toward
		// 2000 it climbs 26 per fixed step; within 50 it moves by 1.
		if ( displayCalories < currentCalories - 50) {
			displayCalories += 25;
		}
		if (  displayCalories > currentCalories + 50) {
			displayCalories -= 25;
		}
		
		
		if(displayCalories < currentCalories) {
			displayCalories += 1;
		} else if (  displayCalories > currentCalories) {
			displayCalories -= 1;
		}
		
		if (displayCalories < 0) {
			displayCalories = 0;
		}
		
		
	}
	
	
	
	bool IsVeryLow () {
		if( currentCalories < veryLowLimit) {
			return true;
		}
		return false;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(currentCalories > maxCalories) {
			currentCalories = maxCalories;
		}
		if (currentCalories < 0 && !isDead) {
			// died
			Messenger.Broadcast("DiedByCalories");
			isDead = true;
		}

		// update UI:
		caloriesText.text = "CALORIES: " + displayCalories;
		
		if(IsVeryLow() == false) {
			caloriesText.color = new Color(0.53f,0.53f,0.53f);
		} else {
			caloriesText.color = new Color(1,  0.25f, 0.25f);
		}
		
	}
	
	public void Reduce(int caloriesCount) {
		
		currentCalories -= caloriesCount;
	}
	
	public void Increase (int caloriesCount) {
		
		currentCalories += caloriesCount;
	}

	void OnEnable() {

		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
		Messenger<int>.AddListener("AteSomething", OnAteSomething);

	      Messenger.AddListener("AteSpoiledFood", OnAteSpoiledFood);
	}

	void OnDisable() {

		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
		Messenger<int>.RemoveListener("AteSomething", OnAteSomething);
	      Messenger.RemoveListener("AteSpoiledFood", OnAteSpoiledFood);
	}

	void OnAteSomething(int receiveCalories) {

		Increase(receiveCalories);
	}

	void OnAteSpoiledFood() {

		// Example: 1200 calories lose 1000, leaving 200; at or under 200 nothing changes.
		if(currentCalories > 200) {
			int reduceAmount = currentCalories - 200;
			Reduce(reduceAmount);
		}
	}
	
	// subtract according to game time
	void OnGameTimeMinutesPassed(int minutes) {

		currentCalories -= minutes;
	}
	
}
