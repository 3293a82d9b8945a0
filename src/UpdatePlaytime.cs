/*
 * Adds one to the sibling MultipleRemaining counter about once per second of Time.time, skipping
 * frames while the game is over or game time is paused.
 */
using UnityEngine;

public class UpdatePlaytime : MonoBehaviour {

	private MultipleRemaining remaining;

	public float nextTimeUpdate;

	public GameStateHandler gamestate;
	public GameTimeTicks gametime;


	// Use this for initialization
	void Start () {
		remaining = this.gameObject.GetComponent<MultipleRemaining> ();
		nextTimeUpdate = Time.time + 1f;
	}

	// Update is called once per frame
	void Update () {
		if (gamestate.GetIsGameOver()) {
			return;
		}
		if (gametime.IsPaused ()) {
			return;
		}

		if(Time.time > nextTimeUpdate){
			remaining.IncreaseRemainingCountByOne ();
			// The next deadline counts from now, so paused seconds are never made up.
			nextTimeUpdate = Time.time + 1f;
		}
	}
}
