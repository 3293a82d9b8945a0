/*
 * Each frame, sets the dial fill to remaining divided by max and shows it as a rounded-up
 * percentage. Below 0.2 it switches both colours to the low-value colour; for example, 3 of 20
 * gives 0.15, a low colour and the text "15".
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateDial : MonoBehaviour {
	public Image dial;
	public MultipleRemaining remaining;
	public Text value;
	public Color defaultColor;
	public Color lowValueColor;

	void Update () {
		float fillAmount = (remaining.GetRemainingCount () * 1.0f)/(remaining.GetRemainingMax () * 1.0f);
		
		if (fillAmount < 0.2f) {
			dial.color = lowValueColor;
			value.color = lowValueColor;
		} else {
			dial.color = defaultColor;
			value.color = defaultColor;
		}
		
		dial.fillAmount = fillAmount;
		value.text = Mathf.CeilToInt (fillAmount * 100.0f).ToString ();
	}
}
