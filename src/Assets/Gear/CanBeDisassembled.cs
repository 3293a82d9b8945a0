/*
 * Describes what an item breaks down into: a verb, a failure flag, a sound and a prefab array,
 * whose MultipleRemaining stacks each gain one unit per entry when disassembled.
 */
using System.Collections.Generic;
using UnityEngine;

public class CanBeDisassembled : MonoBehaviour 
{
	public string disassembleVerb = "DISASSEMBLE";
	public bool canFailToDisassemble;
	public bool requiresKnifeOrAxe;
	public GameObject[] producesPrefab;
	public AudioClip disassembleClip;


	// gives one of each item it produces
	public void Disassemble ()
	{
		// A prefab listed twice gains two units; every entry needs a MultipleRemaining.
		foreach (GameObject prefab in producesPrefab) prefab.GetComponent<MultipleRemaining> ().IncreaseRemainingCountByOne ();
	}


	public AudioClip GetDisassembleAudioClip ()
	{
		return disassembleClip;
	}


	// the item the inventory opens next: the first one produced
	public MultipleRemaining GetItemAfterDisassemble ()
	{
		return producesPrefab[0].GetComponent<MultipleRemaining> ();
	}


	public GameObject[] GetProducesPrefabs ()
	{
		return producesPrefab;
	}


	public bool GetCanFail ()
	{
		return canFailToDisassemble;
	}


	public string GetDisassembleVerb ()
	{
		return disassembleVerb;
	}


	public string GetProducesItemsText ()
	{
		string ret = string.Empty;
		string lastPrefab = string.Empty;

		foreach (GameObject prefab in producesPrefab)
		{
			// Only adjacent repeats are skipped: Stick, Stick, Bark gives "Stick, Bark", but
			// Stick, Bark, Stick lists Stick twice.
			if (lastPrefab == prefab.name) continue;
			else ret += prefab.name + ", ";

			lastPrefab = prefab.name;
		}
		// Drops the trailing ", "; an empty array returns an empty string.
		if (ret.Length > 2) ret = ret.Remove (ret.Length - 2);

		return ret;
	}
}
