/*
 * Keeps a per-object id string that is hidden in the Inspector, and offers an emptiness check plus
 * a getter that throws on empty. ExecuteInEditMode makes Start also run in the editor, copying
 * uniqueId into the visible generatedId.
 */
using UnityEngine;

namespace SurviveGame
{
    [ExecuteInEditMode]
    public class UniqueId : MonoBehaviour
    {
        [HideInInspector]
        public string uniqueId = string.Empty;

        public string generatedId = string.Empty;

        public bool IsEmpty()
        {
            if (uniqueId == string.Empty)
            {
                return true;
            }
            return false;
        }

        public string GetId()
        {
            if (uniqueId == string.Empty)
            {
                throw new UnityException("unique id is empty '' for gameobject: " + gameObject.name);
            }
            return uniqueId;
        }

        void Start()
        {
            generatedId = uniqueId;
        }
    }
}
