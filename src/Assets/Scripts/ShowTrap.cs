using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Start and Update are empty, so attaching this component changes no behaviour.
/// </summary>
public class ShowTrap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
