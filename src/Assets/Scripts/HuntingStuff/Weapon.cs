using UnityEngine;

// a weapon the survivor may carry: it is carried while its item has some remaining
[RequireComponent(typeof(MultipleRemaining))]
public class Weapon : MonoBehaviour
{
	public string weaponName = "SPEAR";
	public bool isRanged;
	public int accuracy;
	public int damageClass = 1;

	public bool IsCarried()
	{
		return GetComponent<MultipleRemaining>().HasOneOrMoreRemaining();
	}

	public int GetAccuracy()
	{
		return accuracy;
	}

	public int GetDamageClass()
	{
		return damageClass;
	}

	public string GetWeaponName()
	{
		return weaponName;
	}
}
