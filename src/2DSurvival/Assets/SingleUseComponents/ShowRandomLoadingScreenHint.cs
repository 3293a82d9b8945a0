/*
 * Shows one hint picked at Start. Random.Range with ints excludes its maximum, so the index stays
 * below hints.Length.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowRandomLoadingScreenHint : MonoBehaviour {

	public string[] hints;
	public Text loadingScreenHint;

	// Use this for initialization
	void Start () {
		loadingScreenHint.text = hints[Random.Range(0, hints.Length)];
	}
}
