/*
 * Fills a location panel's title, description and weakness text from a ScenarioLocation. At night
 * it shows a placeholder title, a fixed darkness line and empty bonuses instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillLocationPathInfo : MonoBehaviour {

	public Text title;
	public Text description;
	public Text bonuses;

	public void FillUI(ScenarioLocation path){
		title.text = path.GetLocationName();

		description.text = path.description;
		bonuses.text = path.GetWeaknessesText();
	}

	public void FillUIWithNightTimeInfo(){
		title.text = "???";
		description.text = "在黑暗中看不到那个方向是什么。";
		bonuses.text = string.Empty;
	}
}
