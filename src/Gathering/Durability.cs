/*
 * Exposes a durability number and its label through read-only getters.
 */
using UnityEngine;

public class Durability : MonoBehaviour 
{
	public int durability;
	public string durabilityLabel;


	public int GetDurability()
	{return durability;}


	public string GetDurabilityLabel()
	{return durabilityLabel;}
}
