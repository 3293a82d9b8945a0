/*
 * Holds a cooking sound and the prefabs that cooking yields, read through getters; Start is empty.
 */
using UnityEngine;

public class CanBeCooked : MonoBehaviour 
{
	public AudioClip cookingClip;
	public GameObject[] producesPrefab;


	public AudioClip GetCookingClip ()
	{
		return cookingClip;
	}


	public GameObject[] GetProducesPrefabs ()
	{
		return producesPrefab;
	}


	void Start ()
	{
	}
}
