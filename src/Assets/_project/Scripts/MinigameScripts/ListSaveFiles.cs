using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ListSaveFiles : MonoBehaviour {
	public Text info;

	void OnEnable () {
		this.info.text = "FILES\n";
		var dir = Directory.GetFiles(Application.persistentDataPath);
	    foreach (string files in dir){
			info.text += files + "\n";
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
