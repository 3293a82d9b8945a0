/*
 * Exposes a public StartNewGame method whose body is empty, so calling it has no effect.
 */
using UnityEngine;

public class NewGameHandler : MonoBehaviour 
{				
	public void StartNewGame()
	{
	}
}
