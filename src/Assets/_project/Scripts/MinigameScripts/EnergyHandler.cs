using UnityEngine;

public class EnergyHandler : MonoBehaviour {

	public EnergyHandler () {
	}
}
