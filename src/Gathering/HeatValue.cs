/*
 * Declares a component with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class HeatValue : MonoBehaviour 
{
	void Start() 
	{
	}
	
	
	void Update() 
	{
	}
}
