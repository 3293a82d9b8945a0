/*
 * Sets the count of the MultipleRemaining on the same GameObject to zero whenever
 * RaincatcherBreaks is broadcast. The check skips entries that already hold nothing.
 */
using UnityEngine;

public class RemoveRemainingWhenRainCatcherBreaks : MonoBehaviour {

	MultipleRemaining remaining;

	// Use this for initialization
	void Start () {
		remaining = this.gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable() {
		Messenger.AddListener("RaincatcherBreaks", OnRaincatcherBreaks);
    }
    
    void OnDisable() {
        Messenger.RemoveListener("RaincatcherBreaks", OnRaincatcherBreaks);
    }
	void OnRaincatcherBreaks(){
		if (remaining.HasOneOrMoreRemaining()){
			remaining.ReduceRemainingCountToZero();
		}
	}

}
