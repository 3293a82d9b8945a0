using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Per-tool settings for starting a campfire; NotifyEventAfterSuccess is the only behaviour defined
/// here.
/// </summary>
public class CampfireStartFireTool : MonoBehaviour {



	[Header("[odds and minutes]")]
	public MultipleRemaining firestartingtool; //knife, rocks, shoes, fire, metal

	public int oddsOfSuccess = 50;
	public int fireStartTakesMinutes = 30;

	[Header("[audio]")]
	public AudioClip startfireAudioClip; 



	[Header("[tool breaks]")]
	public int oddsOfBreakingTool;

	[Header("[consumes-produces]")]
	public bool consumesTool = false;
	public MultipleRemaining producesSomething; //knife, rocks, shoes, fire, metal


	[Header("[causes blisters]")]
	public bool causesInjuries = false;

	[Header("[texts]")]
	public string beginActionText = string.Empty;  //you begin walking around, looking for sticks...
	public string gotFireGoingText = string.Empty; //you have a fire going!
	/// <summary>
	/// Shown after the gear's name when the tool breaks.
	/// </summary>
	public string requiredGearBreaksText = "got ruined and is useless now."; //the fire bow string

	[Header("[failure on lack of energy]")]
	public bool canFailIfNoEnergy = true;


	[Header("[messenger]")]
	public string notifyAfterSuccessEventName = string.Empty;


	public void NotifyEventAfterSuccess () {
		// Only a configured event name is broadcast, and DONT_REQUIRE_LISTENER lets it go out even
		// when nothing subscribes.
		if (notifyAfterSuccessEventName != string.Empty)
    		Messenger.Broadcast(notifyAfterSuccessEventName, MessengerMode.DONT_REQUIRE_LISTENER);
	}
		
	// Use this for initialization
	void Start () {
		
	}
	


}
