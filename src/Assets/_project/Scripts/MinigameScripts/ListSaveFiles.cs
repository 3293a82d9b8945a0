/*
 * Each time it is enabled, rewrites the text with a header followed by every file's full path in
 * the persistent data folder, one per line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ListSaveFiles : MonoBehaviour {
	public Text info;

	void OnEnable () {
		this.info.text = "FILES\n";
		var files = Directory.GetFiles(Application.persistentDataPath);
	    foreach (string file in files){
			info.text += file + "\n";
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
