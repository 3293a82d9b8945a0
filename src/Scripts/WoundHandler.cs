/*
 * Turns injury messages into state changes: each handler raises one or more MultipleRemaining
 * wound counters, may drain energy, and shows a text popup through ShowWoundMessage. Subscriptions
 * exist only while the component is enabled, so a disabled instance ignores injuries. Several
 * messages share a handler. The snake handler and one wood handler also broadcast achievement
 * messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class WoundHandler : MonoBehaviour
{
	public Text encounterText;

	public GameObject encounterGO;

	public MultipleRemaining energy;

	public MultipleRemaining bleedingWound;

	public MultipleRemaining almostBrokeMyLeg;

	public MultipleRemaining legInjury;

	public MultipleRemaining ribcageInjury;

	public MultipleRemaining armInjury;

	public MultipleRemaining snakebiteWound;

	public GameObject bearwoundGO;

	public GameObject snakebiteGO;

	private void Start()
	{
	}

	private void OnEnable()
	{
		// Both night wood-collecting messages, with or without a light source, go to the same
		// handler.
		Messenger.AddListener("CollectingWoodAtNightWithLightsourceAndGotWound", OnCollectingWoodGotWound);
		Messenger.AddListener("CollectingWoodAtNightWithoutLightsourceAndGotWound", OnCollectingWoodGotWound);
		// Zero stamina uses a separate handler that neither unlocks the achievement nor costs
		// energy.
		Messenger.AddListener("CollectingWoodWithZeroStaminaAndGotWound", OnCollectingWoodGotWoundNoStamina);
		Messenger.AddListener("GotHuntingWound", OnGotHuntingWound);
		Messenger.AddListener("GotWoundedByBear", OnGotWoundedByBear);
		Messenger.AddListener("GotWoundedBySnake", OnGotWoundedBySnake);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("CollectingWoodAtNightWithLightsourceAndGotWound", OnCollectingWoodGotWound);
		Messenger.RemoveListener("CollectingWoodAtNightWithoutLightsourceAndGotWound", OnCollectingWoodGotWound);
		Messenger.RemoveListener("CollectingWoodWithZeroStaminaAndGotWound", OnCollectingWoodGotWoundNoStamina);
		Messenger.RemoveListener("GotHuntingWound", OnGotHuntingWound);
		Messenger.RemoveListener("GotWoundedByBear", OnGotWoundedByBear);
		Messenger.RemoveListener("GotWoundedBySnake", OnGotWoundedBySnake);
	}

	/// <summary>
	/// A bite activates the snakebite object, sets energy to zero, and adds one each to the
	/// bleeding wound and the snakebite counter.
	/// </summary>
	private void OnGotWoundedBySnake()
	{
		snakebiteGO.SetActive(true);
		ShowWoundMessage("That snake bit me! That hurt... I don't know if it was poisonous but I'm feeling really weak!");
		energy.ReduceRemainingCountToZero();
		bleedingWound.IncreaseRemainingCountByOne();
		snakebiteWound.IncreaseRemainingCountByOne();
		Messenger.Broadcast("UnlockAchievementSnakeBite");
	}

	/// <summary>
	/// The bear gives the heaviest outcome: energy drops to zero and the bleeding, ribcage, arm and
	/// leg counters each gain one.
	/// </summary>
	private void OnGotWoundedByBear()
	{
		bearwoundGO.SetActive(true);
		energy.ReduceRemainingCountToZero();
		bleedingWound.IncreaseRemainingCountByOne();
		ribcageInjury.IncreaseRemainingCountByOne();
		armInjury.IncreaseRemainingCountByOne();
		legInjury.IncreaseRemainingCountByOne();
		ShowWoundMessage("I got seriously INJURED... I'm not sure if I'm going to make it.");
	}

	private void OnGotHuntingWound()
	{
		bleedingWound.IncreaseRemainingCountByOne();
		ShowWoundMessage("Hunting didn't go well, and it seems I managed to hurt myself. I have a bleeding wound.");
	}

	/// <summary>
	/// The text is set before the popup is activated, so the popup appears with the new message.
	/// </summary>
	private void ShowWoundMessage(string msg)
	{
		encounterText.text = msg;
		encounterGO.SetActive(true);
	}

	private void OnCollectingWoodGotWoundNoStamina()
	{
		bleedingWound.IncreaseRemainingCountByOne();
		ShowWoundMessage("Uhhh, I was collecting wood in the darkness and cut myself. That's bleeding pretty badly. I need BANDAGES.");
	}

	private void OnCollectingWoodGotWound()
	{
		Messenger.Broadcast("UnlockAchievementOuch");
		bleedingWound.IncreaseRemainingCountByOne();
		ShowWoundMessage("Uhhh, I was collecting wood in the DARKNESS and cut myself. That's bleeding pretty badly.");
		// A flat 400 is taken from energy after the bleeding wound is added.
		energy.ReduceRemainingCountBy(400);
	}
}
