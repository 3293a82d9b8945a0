/*
 * Shows showGo while a strong wind lasts and hides it when the wind ends, listening for the two
 * wind messages only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class CampfireShowStrongWindImpact : MonoBehaviour {
    public GameObject showGo;

    private void OnEnable() {
        Messenger.AddListener("StrongWindBegun", OnStrongWindBegun);
        Messenger.AddListener("StrongWindEnded", OnStrongWindEnded);
    }

    /// <summary>
    /// Unsubscribing here stops a disabled component from still reacting to wind messages.
    /// </summary>
    private void OnDisable() {
        Messenger.RemoveListener("StrongWindBegun", OnStrongWindBegun);
        Messenger.RemoveListener("StrongWindEnded", OnStrongWindEnded);
    }

    private void OnStrongWindBegun() {
        showGo.SetActive(true);
    }

    private void OnStrongWindEnded() {
        showGo.SetActive(false);
    }
}
