/*
 * Declares a stack reference and two transforms; its Start, OnEnable and OnDisable bodies are
 * empty.
 */
using UnityEngine;

public class ProduceWhenCampfireStartsBurning : MonoBehaviour 
{
	MultipleRemaining remaining;
	public Transform firecraftParent;
	public Transform objectPool;


	void Start () 
	{
	}


	void OnEnable ()
	{
	}


	void OnDisable ()
	{
	}
}
