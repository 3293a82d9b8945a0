/*
 * Caches the Text on the object tagged Debug in a static field at Start; Log overwrites its whole
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameDebug : MonoBehaviour
{
	public static Text ui;


	void Start () 
	{
		ui = GameObject.FindWithTag ("Debug").GetComponent <Text> ();
	}
	
	
	void Update () 
	{
	}


	public static void Log (string msg)
	{
		ui.text = msg;
	}
}
