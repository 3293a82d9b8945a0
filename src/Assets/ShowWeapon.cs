/*
 * Shows the weapons in use on a label at start and on every re-enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowWeapon : MonoBehaviour {
	public HuntingHandler weaponHandler;
	public Text description;

	void Start () {
		UpdateWeaponUI ();
	}

	void OnEnable() {
		UpdateWeaponUI ();
	}

	private void UpdateWeaponUI() {
		description.text = "武器: " + weaponHandler.GetWeaponsInUseText ();
	}
}
