/*
 * Two public methods that each open a fixed web page through Application.OpenURL.
 */
using UnityEngine;

public class VisitWebsite : MonoBehaviour {

	public void VisitWwwTheSurviveGameCom(){
		Application.OpenURL ("http://www.game-site.example");

	}
	public void VisiBetaInfoWWW(){
		Application.OpenURL ("http://www.game-site.example/betainfo/");
	}
}
