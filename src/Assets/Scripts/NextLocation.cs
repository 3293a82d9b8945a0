using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.SceneManagement;

/// <summary>
/// Start and Update are empty, so attaching this component changes no behaviour.
/// </summary>
public class NextLocation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
} 
