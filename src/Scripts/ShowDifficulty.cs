/*
 * Declares an empty component class with no members or logic.
 */
using UnityEngine;

public class ShowDifficulty : MonoBehaviour {
}
