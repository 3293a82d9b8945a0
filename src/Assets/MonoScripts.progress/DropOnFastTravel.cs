/*
 * Lowers the MultipleRemaining counter on this GameObject by a fixed amount whenever a
 * CompletedFastTravel message is broadcast.
 */
using UnityEngine;

public class DropOnFastTravel : MonoBehaviour
{
    public int reduceRemainingBy = 200;
    private MultipleRemaining remaining;

    void Start()
    {
        remaining = this.gameObject.GetComponent<MultipleRemaining>();
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start, so the listener is registered before remaining has
        // been cached.
        Messenger.AddListener("CompletedFastTravel", OnCompletedFastTravel);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("CompletedFastTravel", OnCompletedFastTravel);
    }

    void OnCompletedFastTravel()
    {
        remaining.ReduceRemainingCountBy(reduceRemainingBy);
    }
}
