/*
 * On start, also in edit mode, compares every pair of UniqueId components in the loaded scene and
 * logs a warning for each pair that shares an id.
 */
using SurviveGame;
using UnityEngine;

[ExecuteInEditMode]
public class UniqueIdChecker : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        UniqueId[] ids = FindObjectsOfType<UniqueId>();

        Debug.Log("*** checking unique ids ***");

        foreach (UniqueId id in ids)
        {
            foreach (UniqueId id2 in ids)
            {
                // The id != id2 test skips self-comparison. Each duplicate pair is reported twice,
                // once in each order.
                if (id != id2 && id.GetId() == id2.GetId())
                {
                    Debug.LogWarning("there's a duplicate unique that's in gameobjects: " + id.gameObject.name + " AND " + id2.gameObject.name);
                }
            }            
        }

        Debug.Log("*** completed checking unique ids ***");
    }
}
