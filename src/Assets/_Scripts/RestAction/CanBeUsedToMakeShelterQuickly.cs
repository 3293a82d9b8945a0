/*
 * Lets an item with a MultipleRemaining count be spent on a quick shelter: each call uses up one
 * and broadcasts MadeQuickShelter, after Start has cached the count.
 */
using UnityEngine;

public class CanBeUsedToMakeShelterQuickly : MonoBehaviour {
    private MultipleRemaining remaining;

    // Use this for initialization
    private void Start() {
        remaining = gameObject.GetComponent<MultipleRemaining>();
        Debug.LogWarning(gameObject.name);
        Debug.LogWarning("*************************************");
    }

    public void CreateShelterQuickly() {
        Debug.Log("make quickie shelter");
        remaining.ReduceRemainingCountByOne();
        Messenger.Broadcast("MadeQuickShelter");
    }
}
