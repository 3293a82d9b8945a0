// The survival scene: the clock, the action screens and the survivor's stats.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Survival()
	{
		// the clock and the action screens
		GameTimeTicks gametime = Add<GameTimeTicks>("gametime");
		gametime.minuteOfDay = Stat("Minute_Of_Day", 8 * 60, GameTimeTicks.MINUTES_PER_DAY - 1, " MIN INTO THE DAY");
		gametime.daysSurvived = Stat("Days_Survived", 0, 999, " DAYS SURVIVED");

		SmallNotificationHandler notifications = Add<SmallNotificationHandler>("notifications");
		notifications.smallNotificationGO = Screen("notification");
		notifications.messageText = Add<Text>("notificationText", notifications.smallNotificationGO.transform);
		notifications.backgroundImage = Add<Image>("notificationBackground", notifications.smallNotificationGO.transform);

		GenericActionHandler actions = Add<GenericActionHandler>("actions");
		actions.gameObject.tag = "GenericActionHandler";
		actions.gametime = gametime;
		actions.notificationHandler = notifications;
		actions.audioSource = actions.gameObject.AddComponent<AudioSource>();
		actions.actionScreenGO = Screen("actionScreen");
		actions.titleText = Add<Text>("actionTitle", actions.actionScreenGO.transform);
		actions.descriptionText = Add<Text>("actionText", actions.actionScreenGO.transform);
		actions.timeText = Add<Text>("actionTime", actions.actionScreenGO.transform);
		actions.failScreenGO = Screen("failScreen");
		actions.failText = Add<Text>("failText", actions.failScreenGO.transform);

		ShowNightWarning night = Add<ShowNightWarning>("nightWarning");
		night.gametime = gametime;
		night.nightwarningGO = Screen("night");
		Add<Text>("nightText", night.nightwarningGO.transform).text = "NIGHT HAS FALLEN";

		// the survivor
		MultipleRemaining energy = Stat("Energy", 900, 1500, " CAL ENERGY");
		energy.lowValue = 300;
		EnergyModifier energyModifier = energy.gameObject.AddComponent<EnergyModifier>();
		MultipleRemaining openWound = Stat("Open_Wound", 0, 1);
		MultipleRemaining condition = Stat("Condition", 90, 100, " CONDITION");
		condition.gameObject.AddComponent<ReduceOnBleedingWound>().bleedingwound = openWound;
		Stat("Hydration", 100, 100, " HYDRATION");
		MultipleRemaining calories = Stat("Calories", 1200, 3000, " CAL EATEN");
		Inventory(notifications, calories);
		Add<GameEventBroadcaster>("events");

		RestHandler rest = Add<RestHandler>("rest");
		rest.energyModifer = energyModifier;
	}
}
