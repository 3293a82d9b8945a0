/*
 * Shows a MultipleRemaining count from the same GameObject as text, either as a percentage of its
 * max or as a number followed by postText. Every frame the shown value eases toward the real
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayMultipleRemainingPercentage : MonoBehaviour {

    public Text display;
    private MultipleRemaining remaining;
    private int displayValue;

    public bool showAsPercent = true;
    public string postText = string.Empty;

	// Use this for initialization
	void Start () {
        remaining = GetComponent<MultipleRemaining>();
    }
	
	// Update is called once per frame
	void Update () {

        // HACK: do a little fake animation between values
        if (displayValue < (remaining.GetRemainingCount() - 100)) {
            displayValue = displayValue + 100;
        }
        if (displayValue > (remaining.GetRemainingCount() + 100)) {
            displayValue = displayValue - 100;
        }

        if (displayValue < (remaining.GetRemainingCount() - 20)) {
            displayValue = displayValue + 10;
        }
        if (displayValue < remaining.GetRemainingCount()) {
            displayValue = displayValue + 1;
        }

        if (displayValue > (remaining.GetRemainingCount() + 20) ) {
            displayValue = displayValue - 10;
        }
        if (displayValue > remaining.GetRemainingCount()) {
            displayValue = displayValue - 1;
        }

        if (showAsPercent) {
            // value
            float myTempValue = (float)displayValue / (float)remaining.GetRemainingMax(); // 6% -> 0.06
            myTempValue = myTempValue * 100; // 0.06 -> 6

            // Rounds up, so any value above zero shows at least 1 %; for example 1 of 300 gives
            // 0.33 and prints 1 %.
            display.text = Mathf.CeilToInt(myTempValue).ToString() + " %";
        } else {
            display.text = displayValue.ToString() + postText;
        }

    }
}
