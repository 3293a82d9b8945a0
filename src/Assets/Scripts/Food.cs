/*
 * Holds one food item's settings (calories, raw and heated flags, body-temperature gain), with
 * read-only accessors for them and its GameObject's name.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class Food : MonoBehaviour {
    public AudioClip consumeClip;
	public GameObject consumeActionButton;
	public GameObject heatActionButton;
	public bool _isRaw = true;
	/// <summary>
	/// Defaults to true, so an item counts as heated unless the Inspector clears it.
	/// </summary>
	public bool _isHeated = true;
	public int receiveCalories;
	public int increaseBodyTempWhenHeated;

	public string GetName() {
		return this.gameObject.name;
	}

	public int GetCaloriesValue() {
		return receiveCalories;
	}
    
    public bool IsRaw() {
		return _isRaw;
	}
	
    public bool IsHeated() {
		return _isHeated;
	}

	public void Consume() {
		
	}

	public void Heat() {
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
