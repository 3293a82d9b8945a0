/*
 * While the game is not paused and current body heat has nothing remaining, lowers maximum body
 * heat by one, at most once every updatefrequency seconds.
 */
using UnityEngine;

public class ReduceWhenBodyHeatIsZero : MonoBehaviour {
	public MultipleRemaining currentBodyHeat;
	public MultipleRemaining maxBodyHeat;
	public float updatefrequency=0.03f;
	public float nextupdatetime;
	public GameTimeTicks gametime;

	// Update is called once per frame
	void Update () {
		if (gametime.IsPaused()) {
			return;
		}
		if (currentBodyHeat.HasNothingRemaining() && Time.time>nextupdatetime) {
			maxBodyHeat.ReduceRemainingCountByOne ();
			nextupdatetime = Time.time + updatefrequency;
		}
	}
}
