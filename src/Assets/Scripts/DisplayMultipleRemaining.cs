/*
 * Drives a fill bar from a MultipleRemaining component on the same GameObject, found once in
 * Start. Each frame a private displayValue steps toward the current remaining count. The bar then
 * fills to displayValue divided by the remaining max, and the bar, its background and the text
 * switch between default and low colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayMultipleRemaining : MonoBehaviour {

    public Image statBarImage;
    public Image statBarBackgroundImage;
    private int displayValue;
    public Text statValueText;

    public Color defaultBackgroundBarImageColor;
    public Color defaultColorText;

    public Color lowValueColor;
    public Color lowValueColorText;

    public int lowValueLimit = 200;

    private MultipleRemaining remaining;

	// Use this for initialization
	void Start () {
        remaining = GetComponent<MultipleRemaining>();
    }
	
	// Update is called once per frame
	void Update () {

        // HACK: do a little fake animation between values
        if (displayValue < (remaining.GetRemainingCount() - 100)) {
            displayValue = displayValue + 50;
        }
        if (displayValue > (remaining.GetRemainingCount() + 100)) {
            displayValue = displayValue - 50;
        }

        if (displayValue < remaining.GetRemainingCount()) {
            displayValue = displayValue + 1;
        }

        if (displayValue > remaining.GetRemainingCount()) {
            displayValue = displayValue - 1;
        }

        // The shown value never drops below 1, so the bar keeps a fill of 1/max even when the
        // count is 0.
        if (displayValue <= 1) {
            displayValue = 1;
        }

        float tempValue = ( (displayValue*1f) / (remaining.GetRemainingMax()*1f) );

        statBarImage.fillAmount = tempValue;

        // Colors follow the real count, not the animated value, so they switch at once when the
        // count crosses lowValueLimit.
        if (remaining.GetRemainingCount() < lowValueLimit) {
            statBarBackgroundImage.color = lowValueColor;
            statValueText.color = lowValueColorText;
            statBarImage.color = lowValueColorText;
        } else {
            statBarBackgroundImage.color = defaultBackgroundBarImageColor;
            statValueText.color = defaultColorText;
            statBarImage.color = defaultColorText;
        }
    }
}
