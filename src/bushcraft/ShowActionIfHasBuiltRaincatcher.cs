using UnityEngine;

public class ShowActionIfHasBuiltRaincatcher : MonoBehaviour {

	public MultipleRemaining raincatcher;
	public GameObject buildRaincatcherGO;
	public GameObject collectRainwaterGO;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (raincatcher.HasNothingRemaining()) {
			buildRaincatcherGO.SetActive(true);
			collectRainwaterGO.SetActive(false);
		} else {
			buildRaincatcherGO.SetActive (false);
			collectRainwaterGO.SetActive (true);

		}
	
	}

}
