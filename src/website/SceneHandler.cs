/*
 * Loads the scene named "survival", replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//survivalscene 
public class SceneHandler : MonoBehaviour {
	public void LoadRiverScenario(){

		SceneManager.LoadScene("survival");
	}
}
