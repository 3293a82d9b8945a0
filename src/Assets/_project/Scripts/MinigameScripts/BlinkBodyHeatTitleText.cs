/*
 * Tints the title text with the warning colour whenever the watched amount reports low, otherwise
 * with the default colour, re-checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkBodyHeatTitleText : MonoBehaviour {
	public MultipleRemaining remaining;
	public Text title;
	public Color defaultColor;
	public Color warningColor;
	
	// Update is called once per frame
	void Update () {
		if (remaining.IsLow ()) {
			title.color = warningColor;
		} else {
			title.color = defaultColor;
		}
	}
}
