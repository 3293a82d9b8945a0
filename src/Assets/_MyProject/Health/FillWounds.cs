/*
 * Each frame sets the injuries fill to the injury count over 100, so 45 injuries gives 0.45.
 */
using UnityEngine;
using UnityEngine.UI;

// fills up injuries hud 
public class FillWounds : MonoBehaviour 
{
	public Image injuriesFill;
	public MultipleRemaining survivorInjuries;

	void Update () 
	{
		injuriesFill.fillAmount = ( survivorInjuries.GetRemainingCount() * 1.0f) / 100f;
	}
}
