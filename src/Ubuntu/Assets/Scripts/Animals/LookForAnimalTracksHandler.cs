/*
 * Runs the player's search for animal tracks in the current location. FindTracks refuses once the
 * location's attempt counter is empty; otherwise Try rejects night searches without spending an
 * attempt. Each daytime search spends one attempt and rolls for success. On success it produces a
 * track, broadcasts the find and activates the hunting object.
 */
using UnityEngine;

public class LookForAnimalTracksHandler : MonoBehaviour {

	GenericActionHandler genericActionHandler;

	public AudioClip trackingAudioClip;
	public MultipleRemaining trackingAttemptsAvailableInThisLocation;
	public int chancesOfFindingGameTrail = 10;
	public int chancesOfFindingAnimalTrack = 20;
	public GameObject huntingIsOnGO;
	public ProduceAnimalTrack defaultTrackToGenerateIfNoOtherMatch;
	public MultipleRemaining[] animalsInTheArea;

	public GameTimeTicks gametime;

	// Use this for initialization
	void Start () {
		genericActionHandler  = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
		
	}
	


	void Try()
	{
		if( gametime.IsNight() )
		{
			genericActionHandler.ShowActionUI("Too dark to find any tracks", "It's impossible to find any tracks at night time.", 0, trackingAudioClip );
			return;
		}
		trackingAttemptsAvailableInThisLocation.ReduceRemainingCountByOne();
		
		// Random.Range(0, 100) yields 0 to 99, so with the default of 20 the rolls 0–19 succeed, a
		// 20% chance.
		if( Random.Range(0 , 100) < chancesOfFindingAnimalTrack )
		{
			genericActionHandler.ShowActionUI("Looking for animal tracks...", "There's something on the ground...", 60, trackingAudioClip );
			GenerateRandomTrack();
			Messenger.Broadcast("FoundAnimalTracksBySearchingForThem");
			huntingIsOnGO.SetActive(true);
			
		}
		else
		{
			genericActionHandler.ShowActionUI("Looking for animal tracks...", "Found nothing.", 60, trackingAudioClip );
		}
	}

	void GenerateRandomTrack()
	{
		foreach( MultipleRemaining animal in animalsInTheArea )
		{
			// Each animal with any left gets its own 50% roll in array order, so earlier entries
			// are favoured. If every roll fails, the default track is produced.
			if( animal.HasOneOrMoreRemaining() && Random.Range(0 , 100) < 50)
			{
				ProduceAnimalTrack animalTrack = animal.gameObject.GetComponent<ProduceAnimalTrack>();
				animalTrack.GenerateAnimalTrack();
				return;
			}
		}

		defaultTrackToGenerateIfNoOtherMatch.GenerateAnimalTrack(); 
		return;

	}

	public void FindTracks()
	{
		if( trackingAttemptsAvailableInThisLocation.HasNothingRemaining() )
		{
			genericActionHandler.ShowNotification("Found nothing. I think there's no animals to hunt in this area."); 
		}
		else
		{
			Try ();  
		}

	}



}
