/*
 * Shows the untreatedGO marker whenever the linked wound counter has anything remaining and hides
 * it otherwise. HasWound reports that same state to UpdateWoundsUI for layout.
 */
using UnityEngine;

public class WoundTreatment : MonoBehaviour
{
	public MultipleRemaining woundRemaining;

	public GameObject untreatedGO;

	private void Start()
	{
		if (woundRemaining == null)
		{
			Debug.LogError("woundremaining is null: " + gameObject.name);
		}
	}

	public bool HasWound()
	{
		if (woundRemaining.HasNothingRemaining())
		{
			return false;
		}
		return true;
	}

	private void Update()
	{
		if (woundRemaining.HasNothingRemaining())
		{
			untreatedGO.SetActive(false);
		}
		else
		{
			untreatedGO.SetActive(true);
		}
	}
}
