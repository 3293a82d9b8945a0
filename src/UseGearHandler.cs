/*
 * Listens on the Messenger for gear-use events and applies them to MultipleRemaining counters. Dry
 * moss or bandages each close one bleeding wound when there is one; a heat pack restores body heat
 * to its maximum. Listeners are added in OnEnable and removed in OnDisable, so a disabled object
 * receives no events. Results are reported through genericActionHandler as a notification or an
 * action screen.
 */
using UnityEngine;

public class UseGearHandler : MonoBehaviour {

	public GenericActionHandler genericActionHandler;

	public MultipleRemaining bleedingwound;

	public MultipleRemaining bandages;
	public MultipleRemaining drymoss;

	public AudioClip applyBandagesClip;

	public MultipleRemaining heatpack;
	public MultipleRemaining bodyheat;


    private void OnEnable(){
		Messenger.AddListener("UseDrymoss", OnUseDrymoss);
		Messenger.AddListener("UseBandages", OnUseBandages);
		Messenger.AddListener("UseHeatPack", OnUseHeatPack);
	}
	private void OnDisable(){
		Messenger.RemoveListener("UseDrymoss", OnUseDrymoss);
		Messenger.RemoveListener("UseBandages", OnUseBandages);
		Messenger.RemoveListener("UseHeatPack", OnUseHeatPack);
	}

	private void OnUseDrymoss(){



		if (bleedingwound.HasNothingRemaining ()) {
			genericActionHandler.ShowNotification ("I don't have a BLEEDING WOUND. No need to patch it with DRY MOSS.");
		} else {

			// Spends one dry moss and closes one wound; with two wounds, one use leaves one still
			// bleeding.
			drymoss.ReduceRemainingCountByOne ();
			bleedingwound.ReduceRemainingCountByOne ();
			genericActionHandler.ShowActionUI ("PATCHING WOUND", "Whoa, that actually worked. I used DRY MOSS to patch the bleeding wound.", 0, applyBandagesClip);

		}
	}

	private void OnUseBandages(){
		if (bleedingwound.HasNothingRemaining ()) {
			genericActionHandler.ShowNotification ("I don't have a BLEEDING WOUND. No need to use BANDAGES.");
		} else {
			bandages.ReduceRemainingCountByOne ();
			bleedingwound.ReduceRemainingCountByOne ();
			genericActionHandler.ShowActionUI ("APPLYING BANDAGES", "That did the job. Applying bandages stopped bleeding.", 0, applyBandagesClip);
		}

	}

	/// <summary>
	/// Unlike the wound items, this has no precondition: every call spends one heat pack and fills
	/// body heat to its maximum.
	/// </summary>
	private void OnUseHeatPack(){

			//reset body warmth
			heatpack.ReduceRemainingCountByOne();

			bodyheat.SetRemainingCountTo(bodyheat.GetRemainingMax());
			genericActionHandler.ShowNotification("Used HEAT PACK and feel much much warmer now. Too bad the effect won't last for long.");

	}
}
