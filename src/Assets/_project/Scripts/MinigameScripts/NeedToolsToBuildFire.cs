/*
 * Each time this object is enabled, it shows the no-tools warning unless at least one
 * fire-crafting tool counter has one or more remaining.
 */
using UnityEngine;

public class NeedToolsToBuildFire : MonoBehaviour {
	public MultipleRemaining[] firecraftingtools;
	public GameObject notoolsGO;

	private bool HasFireMakingTools(){
		
		// An empty tool array counts as having no tools, so the warning shows.
		foreach(MultipleRemaining tool in this.firecraftingtools){

			if (tool.HasOneOrMoreRemaining()) {
				return true;
			}
			
		}
		
		return false;
	}

	void OnEnable () {

		if (this.HasFireMakingTools()) {
			this.notoolsGO.SetActive(false);
		} else {
			this.notoolsGO.SetActive(true);
		}
	
	}

}
