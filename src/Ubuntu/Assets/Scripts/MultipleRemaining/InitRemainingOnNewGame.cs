/*
 * Sets the sibling MultipleRemaining's count to the configured value whenever InitValue is called.
 */
using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class InitRemainingOnNewGame : MonoBehaviour {

	public int value;

	public void InitValue()
	{
		GetComponent<MultipleRemaining>().SetRemainingCountTo( value );
	}
}
