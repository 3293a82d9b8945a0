/*
 * Logs console messages from handlers that UI events can call; Update logs an error with the
 * object's name every frame.
 */
using UnityEngine;

public class useItemButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		  Debug.LogError("zap!" + this.gameObject.name);
	}


	public void ClickedButton(GameObject go) {
		Debug.Log("go name:" + go.name);
	}
 public void OnPointerClick() { 
		Debug.Log("pointer was down!" + this.gameObject.name);
	}
 public void OnMouseDown() { 
		Debug.Log("mouse was down!" + this.gameObject.name);
	}
	/// <summary>
	/// onClick and OnClick differ only in case, which C# treats as two separate methods.
	/// </summary>
	public void onClick() {
		Debug.Log("que?");
	}
	public void OnClick() {
		Debug.Log("Que?");
	}

}
