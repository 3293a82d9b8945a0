/*
 * Each frame, switches between two optional containers: the first shows while either tinder supply
 * has any left, the second once both run out.
 */
using UnityEngine;

public class ShowContainerDependingOnTinderMaterials : MonoBehaviour {

	public MultipleRemaining tinder;
	public MultipleRemaining tinderBall;
	public GameObject showContainerWhenSomethingRemaining;
	public GameObject showContainerWhenNothingRemaining;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// One item left in either supply is enough; the else branch runs only when both are empty.
		if (tinder.HasOneOrMoreRemaining() || tinderBall.HasOneOrMoreRemaining()){

			// Null checks let either container stay unassigned while the other still toggles.
			if (showContainerWhenSomethingRemaining!=null){
				showContainerWhenSomethingRemaining.SetActive(true);
			}
			if (showContainerWhenNothingRemaining!=null){
				showContainerWhenNothingRemaining.SetActive(false);
			}
		}
		else {

			if (showContainerWhenSomethingRemaining!=null){
				showContainerWhenSomethingRemaining.SetActive(false);
			}
			if (showContainerWhenNothingRemaining!=null){
				showContainerWhenNothingRemaining.SetActive(true);
			}
		}
	
	}
}
