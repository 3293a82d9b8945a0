/*
 * On Awake, reseeds Unity's random generator from the current clock ticks.
 */
using UnityEngine;
using System;

public class Randomizer : MonoBehaviour
{
	void Awake ()
	{
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
	}
}
