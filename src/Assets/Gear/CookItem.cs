/*
 * Declares a component whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class CookItem : MonoBehaviour 
{
	void Start() 
	{
	}
	
	
	void Update() 
	{
	}
}
