using UnityEngine;

public class RestHandler : MonoBehaviour {
    public MultipleRemaining DayMinutesRemaining;
    private GenericActionHandler actionHandler;
    public EnergyModifier energyModifer;


	// Use this for initialization
	void Start () {
        actionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }

    public void StartSleeping() {
        // update my world's time...
        int restFor = 240;
        // let's broadcast an event notifying I've rested. 
        Messenger.Broadcast("StartedSleeping");
        // The null clip means no sound plays. The game clock moves on by restFor minutes.
        actionHandler.ShowActionUI("SLEEPING", "Good few hours of sleep. ", restFor, null);
    }

    // when stamina has run out for too long the survivor falls asleep, as sleeping does
    public void FellAsleep() {
        StartSleeping();
        // Listeners get StartedSleeping first and then FellAsleep, which carries the same 240
        // minutes.
        Messenger<int>.Broadcast("FellAsleep", 240);
    }

    public void StartShortRest() {
        // Energy is applied before the screen opens and the clock advances. The broadcast comes
        // after both.
        energyModifer.RestBriefly();
        actionHandler.ShowActionUI("RESTING", "I rested an hour. ", 60, null);
        // let's broadcast an event notifying I've rested. 
        Messenger.Broadcast("StartedRestingBriefly");
    }

    public void StartResting() {
        energyModifer.Rest();
        actionHandler.ShowActionUI("RESTING", "I rested for few hours and recovered some ENERGY. ", 240, null);
        // let's broadcast an event notifying I've rested. 
        Messenger.Broadcast("StartedResting");
    }
}
