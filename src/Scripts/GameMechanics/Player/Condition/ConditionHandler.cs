/*
 * Rebuilds a comma-separated status line every frame from the player's condition counters, the
 * shelter state and the knife state, then writes it to the condition text. GetNumberOfInjuries
 * separately counts how many of six condition checks are active.
 */
using UnityEngine;

public class ConditionHandler : MonoBehaviour {
	public MultipleRemaining energy;
	public MultipleRemaining bodyheat;
	public MultipleRemaining legInjury;
	public MultipleRemaining ribcageInjury;
	public MultipleRemaining openWound;
	public MultipleRemaining armInjury;
	public MultipleRemaining snakeBite;
	public MultipleRemaining rain;
	public KnifeHandler knifehandler;
	public ShelterHandler shelterHandler;

	public UnityEngine.UI.Text condition;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Adds a separator only when text already holds an entry, so the first condition gets no
	/// leading comma: an empty string stays empty, and "LEG INJURY" becomes "LEG INJURY, ".
	/// </summary>
	string GetSeparatedConditionText(string text){
		if (text == string.Empty) {
			return string.Empty;
		} else {
			return text + ", ";
		}
	}

	/// <summary>
	/// Adds one per active check, so the result ranges from 0 to 6. Body heat counts once its
	/// remaining value falls below 150, and energy counts when IsLow reports true.
	/// </summary>
	public int GetNumberOfInjuries(){
		int injuries = 0;

		if (bodyheat.GetRemainingCount () < 150) {
			injuries++;
		}
	
		if (legInjury.HasOneOrMoreRemaining()) {
			injuries++;
		}

		if (ribcageInjury.HasOneOrMoreRemaining()) {
			injuries++;
		}
		
		if (energy.IsLow()) {
			injuries++;
		}
		
		if (armInjury.HasOneOrMoreRemaining()) {
			injuries++;
		}
		
		if (openWound.HasOneOrMoreRemaining()) {
			injuries++;
		}
		return injuries;

	}
	// Update is called once per frame
	void Update () {
		// Starting empty each frame makes a condition disappear as soon as its counter clears. For
		// example, a leg injury, an arm injury and no knife give "LEG INJURY, ARM INJURY, NO
		// KNIFE".
		string text = string.Empty;

		// Only snake bite counts of exactly 1 or 2 produce text; any other count adds nothing.
		if (snakeBite.GetRemainingCount()==1) {
			text = GetSeparatedConditionText(text) + "SHALLOW BREATHING";
		}
		
		if (snakeBite.GetRemainingCount()==2) {
			text = GetSeparatedConditionText(text) + "CAN'T BREATH, NAUSEOUS";
		}
		
		// Rain is listed only while no shelter has been built.
		if (rain.HasOneOrMoreRemaining ()) {
			if (shelterHandler.HasNotBuiltShelter()) {
				text = GetSeparatedConditionText (text) + "RAIN, NO SHELTER";
			}
		}
		
		if (legInjury.HasOneOrMoreRemaining()) {
			text = GetSeparatedConditionText(text) + "LEG INJURY";
		}
		
		if (ribcageInjury.HasOneOrMoreRemaining()) {
			text = GetSeparatedConditionText(text) + "RIB CAGE PAIN";
		}
		
		if (armInjury.HasOneOrMoreRemaining()) {
			text = GetSeparatedConditionText(text) + "ARM INJURY";
		}
		
		if (openWound.HasOneOrMoreRemaining()) {
			if (energy.IsLow()){
				text = GetSeparatedConditionText(text) + "BLEEDING";
			}else{
				text = GetSeparatedConditionText(text) + "BLEEDING";
			}
		}


		if (!knifehandler.HasKnife ()) {
			text = GetSeparatedConditionText(text) + "NO KNIFE";
		}

		condition.text = text;
	}
}
