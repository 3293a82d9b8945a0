/*
 * Reduces the MultipleRemaining on the same object by a fixed amount, 300 by default, each time
 * "FellAsleep" is broadcast. The minutes slept are ignored.
 */
using UnityEngine;

public class ModifyWhenFallAsleep : MonoBehaviour {
	MultipleRemaining remaining;
	public int reduceBy = 300;

	// Use this for initialization
	void Start () {
	remaining = gameObject.GetComponent<MultipleRemaining>();
		
	}

	void OnEnable()
	{
		Messenger< int >.AddListener("FellAsleep" , OnFellAsleep );
	}
	void OnDisable()
	{
		Messenger< int >.RemoveListener("FellAsleep" , OnFellAsleep );
	}

	void OnFellAsleep(int minutes)
	{

		remaining.ReduceRemainingCountBy( reduceBy );
	}

}
