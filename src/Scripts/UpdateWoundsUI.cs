using UnityEngine;

public class UpdateWoundsUI : MonoBehaviour
{
	public WoundTreatment[] woundTreatments;

	private void Start()
	{
	}

	private void Update()
	{
		int num = 600;
		WoundTreatment[] array = woundTreatments;
		foreach (WoundTreatment woundTreatment in array)
		{
			if (woundTreatment.HasWound())
			{
				woundTreatment.transform.localPosition = new Vector3(num, 0f, 0f);
				num += 800;
			}
		}
	}
}
