/*
 * Lets the player check their traps: if any trap has been triggered, it shows a panel naming what
 * was caught; otherwise it shows trap-building recipes. The traps in use are the children of
 * trapsInUseContainer, and each one is read through its TrapCanProduce component. Messenger events
 * switch a trap notification on when "TrapWasTriggered" fires and off when "StartedWalking" fires.
 * The CraftingHandler is looked up in Start, so the build-options path must not run before Start.
 * ProduceFoodFromTraps is separate from the check and acts on every triggered trap.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CheckIfTrapWasTriggered : MonoBehaviour {

	public Transform trapsInUseContainer;
	private CraftingHandler trapHandler;
	public GameObject caughtSomethingContainer;
	public GameObject trapContainer;
	public GameObject actionNotificationTrapCaughtSomething;
	public Text producedFoodText;

	/// <summary>
	/// Adding listeners here and removing them in OnDisable keeps each subscription paired, so a
	/// disabled object receives no messages.
	/// </summary>
	void OnEnable() {
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
		Messenger.AddListener("StartedWalking", OnStartedWalking);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
	}

	private void OnTrapWasTriggered() {
		actionNotificationTrapCaughtSomething.SetActive(true);
	}

	private void OnStartedWalking() {
		actionNotificationTrapCaughtSomething.SetActive(false);
	}

	void Start () {
		trapHandler = gameObject.GetComponent<CraftingHandler>();
	}

	void GetCurrentTraps() {
	}

	/// <summary>
	/// Exactly one of the two panels ends up active: the triggered path hides trapContainer, and
	/// the other path hides caughtSomethingContainer.
	/// </summary>
	public void CheckTrapsOrShowBuildOptions() {
		// check first if traps are in use
		// check if it produced something
		if (GetTrapWasTriggered()) {
			trapContainer.SetActive(false);
			caughtSomethingContainer.SetActive(true);
			// Only the first triggered child in container order is named. For example, if children
			// 0 and 2 are both triggered, the text uses child 0's product.
			producedFoodText.text = "There's a " + GetWhatIsProduced();
			return;
		}
		
		// otherwise show building options
		caughtSomethingContainer.SetActive(false);
		trapContainer.SetActive(true);
		trapHandler.ShowCraftingRecipes();
	}

	/// <summary>
	/// Scans children in container order and returns true at the first one reporting it has been
	/// triggered.
	/// </summary>
	private bool GetTrapWasTriggered () {
		int itemCount = trapsInUseContainer.childCount;
		if (itemCount == 0) { return false; }
		for (int i = 0; i < itemCount; i ++) {
			Transform item = trapsInUseContainer.GetChild(i);
			TrapCanProduce trapProduces = item.GetComponent<TrapCanProduce>();
			if (trapProduces.GetHasBeenTriggered()) {
				return true;
			}
		}
		return false;
	}

	public string GetWhatIsProduced() {
		int itemCount = trapsInUseContainer.childCount;
		for (int i = 0; i < itemCount; i ++) {
			Transform item = trapsInUseContainer.GetChild(i);
			TrapCanProduce trapProduces = item.GetComponent<TrapCanProduce>();
			if (trapProduces.GetHasBeenTriggered()) {
				return trapProduces.GetProduces().name;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Unlike GetWhatIsProduced, this loop does not stop at the first match, so Produce is called
	/// on every triggered trap.
	/// </summary>
	public void ProduceFoodFromTraps() {
		int itemCount = trapsInUseContainer.childCount;
		for (int i = 0; i < itemCount; i ++) {
			Transform item = trapsInUseContainer.GetChild(i);
			TrapCanProduce trapProduces = item.GetComponent<TrapCanProduce>();
			if (trapProduces.GetHasBeenTriggered()) {
				trapProduces.Produce();
			}
		}
	}
}
