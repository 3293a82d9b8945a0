using UnityEngine;

/// <summary>
///to show hunt/fish/trap actions only once a day
/// </summary>
public class ShowHuntTrapEtcAction : MonoBehaviour {



	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
