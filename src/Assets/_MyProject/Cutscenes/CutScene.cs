/*
 * Empty MonoBehaviour component with no fields or behaviour yet.
 */
using UnityEngine;

public class CutScene : MonoBehaviour 
{

}
