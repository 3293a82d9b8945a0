/*
 * Each frame lays out the treatment panels that have a wound in a row, and skips those without
 * one.
 */
using UnityEngine;

public class UpdateWoundsUI : MonoBehaviour
{
	public WoundTreatment[] woundTreatments;

	private void Start()
	{
	}

	private void Update()
	{
		// With three wounded panels they sit at x 600, 1400 and 2200; panels without a wound keep
		// their previous position.
		int x = 600;
		foreach (WoundTreatment woundTreatment in woundTreatments)
		{
			if (woundTreatment.HasWound())
			{
				woundTreatment.transform.localPosition = new Vector3(x, 0f, 0f);
				x += 800;
			}
		}
	}
}
