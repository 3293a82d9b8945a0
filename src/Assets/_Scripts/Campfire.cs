/*
 * Keeps a campfire's fuel, counted in game minutes, and drives its label, sound and coal output.
 * Game-minute events burn fuel and advance coal making, AddFuel tops it up to at most 1500, and
 * starting to walk puts the fire out. Each change from unlit to lit or back is broadcast. Update
 * eases displayFuel toward currentFuel, shows it as hours and minutes, and plays the fire sound at
 * a volume set by fuel level while it burns.
 */
using UnityEngine;
using UnityEngine.UI;

public class Campfire : MonoBehaviour {
	
	public int currentFuel; // in minutes (approx.)
	private int displayFuel;
	
	public int timeToProduceCoal = 15;
	
	public AudioClip campfireAudioclip;
	private AudioSource audiosource;


	public MultipleRemaining producesItem;

	public Text currentFuelText, currentFuelTextInCampfirePage;
	
	// Use this for initialization
	void Start () {		
		audiosource = gameObject.GetComponent<AudioSource>();
		Reset ();
	}

	void OnEnable() {
		Messenger.AddListener("StartedWalking", OnStartedWalking);		
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnDisable() {
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);		
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}
	
	void OnStartedWalking() {
		Reset();

	}
	
	void OnGameTimeMinutesPassed (int minutes) {

		ReduceFuel(minutes);
		ProduceCoalUpdate();
		
	}
	
	public void Reset () {

		// Only a lit fire announces that it stopped, and the produced item's remaining count is
		// zeroed in every case.
		if(currentFuel > 0) {
			Messenger.Broadcast ("CampfireStoppedBurning");
		}

		currentFuel = 0;

		producesItem.ReduceRemainingCountToZero();
	}
	
	public void AddFuel (int fuel) {

		if(currentFuel == 0 && fuel > 0) {
			Messenger.Broadcast ("CampfireStartedBurning");
		}

		currentFuel += fuel;
		
		if (currentFuel > 1500) {
			currentFuel = 1500; //max can be set somewhere else too
		}
		Messenger.Broadcast ("AddedCampfireFuel");


	}
	
	void ReduceFuel (int value) {
		bool wasBurning = IsBurning();
		currentFuel -= value;
		if(currentFuel < 0) {
			currentFuel = 0;
		}
		Messenger<int>.Broadcast ("ReducedCampfireTo", currentFuel);

		// Compared with the state before subtracting, so the stop broadcast fires only on the step
		// that empties the fire and not on later minutes at zero.
		if(wasBurning && currentFuel == 0) {
			Messenger.Broadcast ("CampfireStoppedBurning");
		}
	}
	
	public int GetCurrentFuel () {
		return currentFuel;
	}
	
	public bool IsBurning () {
		if (GetCurrentFuel () > 0) {
			return true;
		}
		return false;
	}

	public bool isHot () {
		if(currentFuel > 100) {
			return true;
		}
		return false;
	}
	
	public bool isWarm () {
		if(currentFuel > 10) {
			return true;
		}
		return false;
	}
	
	void AdjustVolume () {
		float volume = 0;
		// adjust volume
		if(currentFuel < 10) {
			volume = .1f;
		} else if(currentFuel < 40) {
			volume = .3f;
		} else {
			volume = 1;
		}
		audiosource.volume = volume;
	}
	
	void UpdateDisplayFuel () {
		
		 // The else allows only one large step per frame, so the change is at most 11 per frame;
		 // for example, a shown 0 reaches 100 in ten frames.
		 if ( displayFuel < currentFuel - 10) {
			displayFuel += 10;
		}
		else if (  displayFuel > currentFuel + 10) {
			displayFuel -= 10;
		}

		if(displayFuel < currentFuel) {
			displayFuel += 1;
		} else if (  displayFuel > currentFuel) {
			displayFuel -= 1;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if (currentFuel < 0) {
			currentFuel = 0;
		}
		
		UpdateDisplayFuel();
		
		int hours = displayFuel / GameTimeTicks.MINUTES_PER_HOUR;
		int minutes = displayFuel % GameTimeTicks.MINUTES_PER_HOUR;
		
		if(currentFuel == 0) {
			currentFuelText.text = "CAMP FIRE: (not started)";
			if(audiosource.isPlaying) {
				audiosource.Stop();
			}
		} else {
			currentFuelText.text = "CAMP FIRE: " + hours + " h " + minutes + " min";
			AdjustVolume();
			// if not playing, play
			if(!audiosource.isPlaying) {
				audiosource.Play();
			}
		}
		
		if(currentFuel == 0) {
			currentFuelText.color = new Color(1,  0.25f, 0.25f);
			currentFuelTextInCampfirePage.color = new Color(1,  0.25f, 0.25f);
		} else {
			currentFuelText.color = new Color(0.53f,0.53f,0.53f);
			currentFuelTextInCampfirePage.color = new Color(0.53f,0.53f,0.53f);
		}
		
		currentFuelTextInCampfirePage.text = currentFuelText.text;
		
	}

	void ProduceCoalUpdate () {
		// Runs once per minutes event, whatever the count of minutes, and after ReduceFuel. A fire
		// that went out in this event resets the 15-step countdown instead of finishing it.
		if(IsBurning ()) {
			timeToProduceCoal--;

			if(timeToProduceCoal <= 0) {
				timeToProduceCoal = 15;
				producesItem.IncreaseRemainingCountByOne();
			}
		} else {
			timeToProduceCoal = 15;
		}

	}

}
