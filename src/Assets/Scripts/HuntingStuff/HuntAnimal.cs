using UnityEngine;

// an animal of a location: its tracks are the count of the MultipleRemaining it sits on
[RequireComponent(typeof(MultipleRemaining))]
public class HuntAnimal : MonoBehaviour
{
	public void IncreaseRemainingBy(int value)
	{
		GetComponent<MultipleRemaining>().IncreaseRemainingCountBy(value);
	}
}
