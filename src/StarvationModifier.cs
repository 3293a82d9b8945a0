/*
 * Empty component; it holds no state and reacts to no events.
 */
using UnityEngine;

public class StarvationModifier : MonoBehaviour {

}
