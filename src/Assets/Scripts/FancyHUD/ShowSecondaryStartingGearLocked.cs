/*
 * Shows or hides a locked-gear marker depending on whether the full game was bought, and throws at
 * Start if the purchase handler instance is missing.
 */
using UnityEngine;

public class ShowSecondaryStartingGearLocked : MonoBehaviour
{
    public GameObject lockedStartingGearGO;

    // Use this for initialization
    void Start()
    {
        if (IAPhandler.Instance != null)
        {
            if (IAPhandler.Instance.HasBoughtFullGame())
            {
                lockedStartingGearGO.SetActive(false);
            }
            else
            {
                lockedStartingGearGO.SetActive(true);
            }
        } else
        {
            throw new UnityException("IAPhandler.Instance is null when checking 'show secondary gear'");
        }
    }

    /// <summary>
    /// Update only ever hides the marker, so a purchase made after Start removes the lock, and
    /// nothing here shows it again.
    /// </summary>
    void Update()
    {
        if (IAPhandler.Instance != null && lockedStartingGearGO != null)
        {
            if (IAPhandler.Instance.HasBoughtFullGame())
            {
                lockedStartingGearGO.SetActive(false);
            }
        }
    }
}
