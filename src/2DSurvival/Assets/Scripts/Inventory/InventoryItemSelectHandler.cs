/*
 * Drives the screen for one selected inventory item. OpenInventoryItem stores the row and its
 * MultipleRemaining entry, caches which optional components sit on that entry's GameObject, then
 * fills the texts and shows only the buttons those components allow. Each action method returns
 * early if nothing remains, then plays a sound, posts a notification, applies effects through
 * Messenger broadcasts or the calories counter, and lowers the count by one. AfterAction then
 * either closes the screen once the last one is gone, or refreshes it and broadcasts so the
 * inventory list updates. The cached components and selectedRemaining are shared state, so
 * InitActions must run before any action or refresh.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class InventoryItemSelectHandler : MonoBehaviour {
	
	public InventoryItem selectedItem;
	public InventoryItem disassembleItem;
	/// <summary>
	/// The entry the action methods read and decrement; it is set only by OpenInventoryItem.
	/// </summary>
	MultipleRemaining selectedRemaining;
	public SmallNotificationHandler smallNotificationHandler;
	
	[Header ("[survivor stats]")]
	public MultipleRemaining calories;

	[Header ("[item ui]")]
	public GameObject selectedInventoryItemGO;

	public Text itemNameUI;
	public Text itemDescriptionUI;
	public Text itemWeightUI;
	public Text itemRemainingUI;
	public Text itemUseVerbUI;

	CanBeEaten canBeEaten;
	CanBeDrink canBeDrink;
	CanBeDisassembled canBeDisassembled;
	CanBeUsed canBeUsed;
	Parasites hasParasites;
	NameAndInformation nameAndInformation;

	[Header ("[action buttons]")]
	public GameObject eatButton;
	public GameObject drinkButton;
	public GameObject disassembleButton;
	public Text disassembleButtonText;
	public Text disassembleToGetText;
	public GameObject useButton;
	public GameObject throwAwayButton;


	[Header ("[audiosource]")]
	AudioSource source;

	[Header ("[audio]")]
	public AudioClip defaultDisassembleClip;
	/// <summary>
	/// Filled in Awake from the same required AudioSource as source, and used only for disassembly
	/// sounds.
	/// </summary>
	AudioSource audiosource;

	void Start(){
		source = gameObject.GetComponent<AudioSource>();

		// Only logs an error when a button is unassigned; Start carries on either way.
		if (eatButton != null && drinkButton != null && disassembleButton != null && useButton != null){
			
		} else {
			Debug.LogError ("omg, these buttons cannot be null!");
		}

	}

	//
	// items from the player profile are not prefabs, they are just named multipleremaining
	//  
	public void OpenInventoryItem(InventoryItem item){
		SetSelectedItem(item);
		// Must be set before InitActions, which reads the components from this entry's GameObject.
		selectedRemaining = item.multipleRemaining;
		// Order matters: RefreshItemUI decides which buttons to show from the components
		// InitActions has just cached.
		InitActions();
		RefreshItemUI();
		selectedInventoryItemGO.SetActive(true);
	}
	
	void SetSelectedItem(InventoryItem item){ // is a button in the inventory, listener attached to button
		selectedItem = item;
	}

	/// <summary>
	/// Re-reads every component from the current entry, so nothing cached from a previously opened
	/// item survives. GetComponent yields null where a component is absent, and RefreshItemUI then
	/// hides the matching button.
	/// </summary>
	void InitActions(){
		canBeEaten = null;
		canBeEaten = selectedRemaining.gameObject.GetComponent<CanBeEaten>();

		canBeDrink = null;
		canBeDrink = selectedRemaining.gameObject.GetComponent<CanBeDrink>();

		hasParasites = null;
		hasParasites = selectedRemaining.gameObject.GetComponent<Parasites>();

		canBeUsed = null;
		canBeUsed = selectedRemaining.gameObject.GetComponent<CanBeUsed>();

		canBeDisassembled = null;
		canBeDisassembled = selectedRemaining.gameObject.GetComponent<CanBeDisassembled>();

		nameAndInformation = null;
		nameAndInformation = selectedRemaining.gameObject.GetComponent<NameAndInformation>();
	}

	void RefreshItemUI(){

		itemNameUI.text = selectedItem.multipleRemaining.GetItemName();
		string desc = selectedItem.multipleRemaining.GetItemDescription();

		// The eat component takes precedence, so an entry with both eat and drink components shows
		// only the eating calories. For example, receiveCalories of 200 appends a space, the
		// calories label, 200 and a full stop.
		if (canBeEaten != null){
			desc += " 卡路里" + canBeEaten.receiveCalories.ToString() + ".";
		} else if (canBeDrink != null){
			desc += " 卡路里" + canBeDrink.receiveCalories.ToString() + ".";
		}

		itemDescriptionUI.text = desc;
		itemRemainingUI.text = selectedItem.multipleRemaining.GetRemainingCount().ToString() + " 剩余的";
		itemWeightUI.text = selectedItem.multipleRemaining.GetWeight().ToString();

		if (canBeEaten != null){
			eatButton.gameObject.SetActive(true);
		} else {
			eatButton.gameObject.SetActive(false);
		}

		if (canBeDrink != null){
			drinkButton.gameObject.SetActive(true);
		} else {
			drinkButton.gameObject.SetActive(false);
		}

		if (canBeUsed != null){
			itemUseVerbUI.text = canBeUsed.GetUseVerb();
			useButton.gameObject.SetActive(true);
		} else {
			useButton.gameObject.SetActive(false);
		}

		// The disassemble verb and result texts are written only when the button is shown.
		if (canBeDisassembled != null){
			disassembleButton.gameObject.SetActive(true);
			disassembleButtonText.text = canBeDisassembled.disassembleVerb;
			disassembleToGetText.text = canBeDisassembled.GetProducesItemsText();
		} else {
			disassembleButton.gameObject.SetActive(false);
		}

		// Throwing away is offered only when the entry has NameAndInformation with canBeThrownAway
		// set.
		if (nameAndInformation != null){
			throwAwayButton.SetActive(nameAndInformation.canBeThrownAway);
		} else {
			throwAwayButton.SetActive(false);
		}

	}	

	/// <summary>
	/// Compares the entry GameObject's name in lower case against fixed names, so the object names
	/// decide which achievement broadcasts fire.
	/// </summary>
	void CheckAchievements(){
		if (selectedRemaining.gameObject.name.ToLower() == "unknown mushrooms"){
			Messenger.Broadcast("AchievementAteUnknownMushrooms");
		}
		if (selectedRemaining.gameObject.name.ToLower() == "crickets"){
			Messenger.Broadcast("UnlockAchievementCrunchy");
		}
		if (selectedRemaining.gameObject.name.ToLower() == "maggots"){
			Messenger.Broadcast("UnlockAchievementDisgusting");
		}
		if (selectedRemaining.gameObject.name.ToLower() == "edible berries"){
			Messenger.Broadcast("UnlockAchievementBerries");
		}
	}

	/// <summary>
	/// Broadcasts once for each of the eat and drink components that reports a positive amount, so
	/// an entry with both can broadcast twice. Zero or negative amounts send nothing.
	/// </summary>
	void ReduceThirst(){
		if (canBeEaten != null){
			int reduceBy = canBeEaten.GetReduceThirstBy();
			if (reduceBy > 0){
				Messenger<int>.Broadcast("ConsumedSomethingThatReducesThirst", reduceBy);
			}
		}

		if (canBeDrink != null){
			int reduceBy = canBeDrink.GetReducesThirst();
			if (reduceBy > 0){
				Messenger<int>.Broadcast("ConsumedSomethingThatReducesThirst", reduceBy);
			}
		}
	}

	// Use: false ... return false, there are no parasites
	// Use: true ... return true, parasites are present in the selected
	bool CheckHasParasitesInDrink(){
		// Rolls anew on each call, so the result is not kept between actions. Without a Parasites
		// component the drink never counts as spoiled.
		if (hasParasites != null){
			if (hasParasites.RollContainsParasites()){
				Messenger.Broadcast("DrinkingSpoiledWater");
				return true;
			}
			return false;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Same roll as the drink check, but it broadcasts the spoiled-food message instead.
	/// </summary>
	bool CheckHasParasitesInFood(){
		if (hasParasites != null){
			if (hasParasites.RollContainsParasites()){
				Messenger.Broadcast("AteSpoiledFood");
				return true;
			}
			return false;
		} else {
			return false;
		}
	}



	/// <summary>
	/// Adds calories from both components when both are present. It is called only after a clean
	/// parasite roll.
	/// </summary>
	void IncreaseCalories(){
		if (canBeEaten != null){
			calories.IncreaseRemainingCountBy(canBeEaten.GetReceiveCalories());	
		}

		if (canBeDrink != null){
			calories.IncreaseRemainingCountBy(canBeDrink.GetReceiveCalories());
		}
	}

	public void ActionEat(){
		if (selectedRemaining.HasNothingRemaining()){
			// you have consumed the last remaining one of these already
			return;
		}

		// Without a CanBeEaten component nothing is consumed, but AfterAction still runs and
		// refreshes or closes the screen.
		if (canBeEaten != null){
			// you eat the food
			smallNotificationHandler.Notify("Ate " + selectedRemaining.GetItemName());
			source.clip = canBeEaten.eatingClip;
			source.Play();
			CheckAchievements();

			// A parasite hit skips the thirst and calorie gains. The item is still used up and its
			// follow-up gear is still produced.
			if (!CheckHasParasitesInFood()){
				ReduceThirst();
				IncreaseCalories();
			}
			
			selectedRemaining.ReduceRemainingCountByOne();
			canBeEaten.ProduceGearAfterEatingCompleted();
		}

		AfterAction();
	}

	/// <summary>
	/// Chooses between closing and refreshing by the count left after the action. For example, with
	/// 1 left, eating drops it to 0, so the screen closes and AfterInventoryActionCompleted fires
	/// instead of InventoryRefreshCompleted.
	/// </summary>
	void AfterAction(){
		// close ui, stop action from happening on next update (e.g. consuming multiple items/cancelling chops)
		if (ConsumedLastOne()){
			CloseUI();
			Messenger.Broadcast("AfterInventoryActionCompleted"); // refresh gear items... e.g. might have axe that can chop
		} else {
			RefreshItemUI(); // refresh to show changes in remaining count
			Messenger.Broadcast("InventoryRefreshCompleted"); // this tells the inventory to update itself
		}
	}
	
	bool ConsumedLastOne(){
		if (selectedRemaining.HasNothingRemaining()){
			return true;
		}
		return false;
	}

	public void CloseUI(){
		selectedInventoryItemGO.SetActive(false);
		// InventoryItemPoolHandler listens for this broadcast and moves rows whose count reached
		// zero to the hidden container.
		Messenger.Broadcast("closedSelectedInventoryItemScreen");
	}

	public void ActionDrink(){

		if (selectedRemaining.HasNothingRemaining()){
			// you have consumed the last remaining one of these already
		return;
		}

		if (canBeDrink != null){
			// you drink it
			smallNotificationHandler.Notify("喝 " + selectedRemaining.GetItemName());
			source.clip = canBeDrink.drinkingClip;
			source.Play();

			// As with eating, spoiled water still costs one item and still produces the follow-up
			// gear.
			if (!CheckHasParasitesInDrink()){
				ReduceThirst();
				IncreaseCalories();
			}
			
			selectedRemaining.ReduceRemainingCountByOne();
			
			canBeDrink.ProduceGearAfterDrinkingCompleted();
		}

		AfterAction();
	}

	public void ActionCook(){
		if (selectedRemaining.HasNothingRemaining()){
			// you have consumed the last remaining one of these already
			return;
		}
	}

	public void ActionDisassemble(){
		if (selectedRemaining.HasNothingRemaining()){
			// you have consumed the last remaining one of these already
			return;
		}

		// Relies on canBeDisassembled being set, as it is when the disassemble button was shown;
		// the sound, the Disassemble call and the notification all read it.
		PlayDisassembleSound();
		
		
		canBeDisassembled.Disassemble(); // triggers an event which gets caught by DisassembleMachine.cs
		smallNotificationHandler.Notify("得到 " + canBeDisassembled.GetProducesItemsText());
		
		selectedRemaining.ReduceRemainingCountByOne();
		
		// AfterAction runs first, so the screen is closed or refreshed before AfterDisassemble may
		// reopen it with the resulting item.
		AfterAction();
		AfterDisassemble();
	}


	/// <summary>
	/// Awake runs before Start, so audiosource is ready before any button can trigger a
	/// disassembly.
	/// </summary>
	void Awake(){
		audiosource = gameObject.GetComponent<AudioSource>();
	}
	void PlayDisassembleSound(){
		

		// The entry's own disassemble clip wins; defaultDisassembleClip is used only when that
		// returns null.
		if (audiosource != null){
			audiosource.clip = canBeDisassembled.GetDisassembleAudioClip();
			if (audiosource.clip == null){
				audiosource.clip = defaultDisassembleClip;
			}
			audiosource.Play();
		}
	}

	public void ActionUse(){
		if (selectedRemaining.HasNothingRemaining()){
			// you have consumed the last remaining one of these already
			return;
		}

		// This method itself does not lower the count; AfterAction reflects whatever count Use
		// leaves behind.
		canBeUsed.Use();
		AfterAction();
	}

	public void ActionThrowAway(){
		// Unlike the other actions there is no empty check here. The button appears only for
		// throwable entries, and AfterAction closes the screen once the count reaches zero.
		selectedRemaining.ReduceRemainingCountByOne();
		AfterAction();
		smallNotificationHandler.Notify("扔掉 " + selectedRemaining.GetItemName());
	}

	/// <summary>
	/// Acts only when the last one was disassembled. It points disassembleItem at the item the
	/// disassembly yields and reopens the screen on it, so the player can keep acting on the
	/// result.
	/// </summary>
	void AfterDisassemble(){
		if (selectedRemaining.HasNothingRemaining()){
			MultipleRemaining multi = canBeDisassembled.GetItemAfterDisassemble();

			// if the disassemble action has an item after disassemble
			// you can disassemble multiple items
			// so open this screen every time
			
			disassembleItem.multipleRemaining = multi;
			OpenInventoryItem(disassembleItem);
		}
	}

}
