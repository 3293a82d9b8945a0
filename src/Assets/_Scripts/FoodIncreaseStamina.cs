using UnityEngine;

public class FoodIncreaseStamina : MonoBehaviour {
    private Stamina stamina;

    // Use this for initialization
    private void Start() {
        // Needs an object tagged Survivor with a Stamina component.
        stamina = GameObject.FindWithTag("Survivor").GetComponent<Stamina>();
    }

    // Update is called once per frame
    private void Update() {
    }
}
