using UnityEngine;

public class SmoothScreenTransition : MonoBehaviour {

	public RectTransform t;
	public int targetLeft = 3000;
	
	// Use this for initialization
	void Start () {
		t = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ShowSmoothly(){
		t.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void HideSmoothly(){
		t.localPosition = new Vector3(0f, 0f, 99999f);
	}
}
