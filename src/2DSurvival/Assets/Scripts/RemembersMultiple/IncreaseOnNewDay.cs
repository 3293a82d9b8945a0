/*
 * Adds increaseBy to the count of the MultipleRemaining on the same GameObject each time DayBegins
 * is broadcast. With the default of 1, three days add three.
 */
using UnityEngine;

public class IncreaseOnNewDay : MonoBehaviour {

	MultipleRemaining remaining;
	public int increaseBy = 1;

	void Start () {
		remaining = this.gameObject.GetComponent<MultipleRemaining>();
	}

	void OnEnable() {
		Messenger.AddListener("DayBegins", OnDayBegins);
    }
    
    void OnDisable() {
        Messenger.RemoveListener("DayBegins", OnDayBegins);
    }
	void OnDayBegins(){
		remaining.IncreaseRemainingCountBy(increaseBy);
	}
}
