// The survival scene's rest, sleep, wounds and their treatment. A wound counts its severity and, while it
// has any, stands under the survivor's wounds; healed, it waits under an inactive container, as the
// inspector kept them, so that only an open wound worsens or gets infected.
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds stamina checks, the chain of wounds, the encounter screen and the treatments.
	/// Body_Heat, Snakebite, Stamina, Rib_Cage_Injury, Arm_Injury and Bandages must already exist
	/// as named counts.
	/// </summary>
	static void Wounds(RestHandler rest, GenericActionHandler actions, ToggleVibrateSettings vibrate, MultipleRemaining energy, MultipleRemaining openWound, MultipleRemaining legInjury)
	{
		MultipleRemaining bodyheat = Counted("Body_Heat");
		MultipleRemaining snakebite = Counted("Snakebite");
		MultipleRemaining stamina = Counted("Stamina");
		energy.gameObject.AddComponent<ModifyWhenFallAsleep>();
		// Hours_On_Zero_Stamina counts from 0 to 99, and the first alert comes after one hour.
		CheckIfStaminaZero tired = Stat("Hours_On_Zero_Stamina", 0, 99).gameObject.AddComponent<CheckIfStaminaZero>();
		tired.stamina = stamina;
		tired.restHandler = rest;
		tired.VibrateHandler = vibrate;
		tired.actionHandler = actions;
		tired.alertHourFirstTime = 1;

		// Open wounds go under an active screen. Healed ones go under a container that the scene
		// later turns off.
		Transform open = Screen("survivorWounds", true).transform, healed = Container("healedWounds");
		MultipleRemaining fever = Wound("Fever", open, healed);
		fever.gameObject.AddComponent<HealWhenSleeping>();
		MultipleRemaining infection = Wound("Wound_Infection", open, healed);
		infection.gameObject.AddComponent<WoundGetsWorsePerHour>();
		// Wounds chain onward: a deep cut can produce infection, and infection produces fever.
		// Fever heals only by sleeping, while the cut heals by resting or sleeping.
		infection.gameObject.AddComponent<ProduceOtherWound>().otherWound = fever;
		MultipleRemaining cut = Wound("Deep_Cut", open, healed);
		cut.gameObject.AddComponent<WoundGetsWorsePerHour>();
		cut.gameObject.AddComponent<WoundInfection>().produceInfection = infection;
		cut.gameObject.AddComponent<HealWhenResting>();
		cut.gameObject.AddComponent<HealWhenSleeping>();
		// Every HuntAnimal present at this point produces a deep cut. HuntAnimal.ProduceWound
		// raises the cut's count through this component.
		foreach (HuntAnimal animal in Object.FindObjectsOfType<HuntAnimal>()) animal.gameObject.AddComponent<ProduceWound>().woundToProduce = cut;

		WoundHandler wounds = Add<WoundHandler>("woundHandler");
		wounds.energy = energy;
		wounds.bleedingWound = openWound;
		wounds.legInjury = legInjury;
		wounds.ribcageInjury = Counted("Rib_Cage_Injury");
		wounds.armInjury = Counted("Arm_Injury");
		wounds.snakebiteWound = snakebite;
		wounds.encounterGO = Screen("woundScreen");
		wounds.encounterText = Add<Text>("woundText", wounds.encounterGO.transform);
		wounds.bearwoundGO = Button("bearWound", "[BEAR CLAW MARKS]", wounds.encounterGO.transform);
		wounds.snakebiteGO = Button("snakeBite", "[SNAKE BITE]", wounds.encounterGO.transform);
		wounds.bearwoundGO.SetActive(false);
		wounds.snakebiteGO.SetActive(false);
		StopBleeding bleeding = Add<StopBleeding>("stopBleeding");
		bleeding.bleedingWound = openWound;
		bleeding.actionHandler = actions;
		SnakeBiteModifier venom = Add<SnakeBiteModifier>("venom");
		venom.snakebite = snakebite;
		venom.snakebiteDeathGO = Button("perishedByVenom", "THE VENOM TOOK ME", null);
		venom.snakebiteDeathGO.SetActive(false);

		// treatment: the items' use buttons broadcast what UseGearHandler does
		Transform gear = Engine.Find("survivorGear").transform;
		UseGearHandler useGear = Add<UseGearHandler>("useGear");
		useGear.genericActionHandler = actions;
		useGear.bleedingwound = openWound;
		useGear.bandages = Counted("Bandages");
		useGear.drymoss = UsableItem("Dry Moss", "Soft and dry. Stops bleeding in a pinch.", "UseDrymoss", gear);
		useGear.heatpack = UsableItem("Heat Pack", "Warms for a while.", "UseHeatPack", gear);
		useGear.bodyheat = bodyheat;
		useGear.applyBandagesClip = new AudioClip();
		UpdateWoundsUI woundsUI = Add<UpdateWoundsUI>("woundsHud");
		// Only the bleeding wound, the cut and the infection have treatment markers. Fever has
		// none.
		woundsUI.woundTreatments = new[] { Treatment(openWound, woundsUI.transform), Treatment(cut, woundsUI.transform), Treatment(infection, woundsUI.transform) };
	}

	/// <summary>
	/// A wound is a count up to 100. It starts under the healed container, moves to open on any
	/// increase, and returns to healed when its last point is used. For example, "Deep_Cut" shows
	/// as a number followed by " DEEP CUT".
	/// </summary>
	static MultipleRemaining Wound(string name, Transform open, Transform healed)
	{
		MultipleRemaining wound = Add<MultipleRemaining>(name, healed);
		wound.remainingMax = 100;
		wound.parentAfterIncrease = open;
		wound.parentAfterLastRemainingUsed = healed;
		DisplayMultipleRemainingPercentage display = wound.gameObject.AddComponent<DisplayMultipleRemainingPercentage>();
		display.display = Add<Text>(name + "Text", wound.transform);
		display.showAsPercent = false;
		display.postText = " " + name.Replace("_", " ").ToUpper();
		return wound;
	}

	/// <summary>
	/// A usable gear item starts with a count of 1 and takes no space. Its USE button only
	/// broadcasts the given event.
	/// </summary>
	static MultipleRemaining UsableItem(string name, string description, string useEvent, Transform gear)
	{
		MultipleRemaining item = Item(name, 1, 0, gear, description);
		item.gearTab = true;
		CanBeUsed use = item.gameObject.AddComponent<CanBeUsed>();
		use.useVerb = "USE";
		use.eventToBroadcast = useEvent;
		return item;
	}

	/// <summary>
	/// Each marker is named after the wound, so "Wound_Infection" gets the label "WOUND INFECTION
	/// UNTREATED".
	/// </summary>
	static WoundTreatment Treatment(MultipleRemaining wound, Transform hud)
	{
		WoundTreatment treatment = Add<WoundTreatment>(wound.name + "Treatment", hud);
		treatment.woundRemaining = wound;
		treatment.untreatedGO = Button(wound.name + "Untreated", wound.name.Replace("_", " ").ToUpper() + " UNTREATED", treatment.transform);
		return treatment;
	}
}
