/*
 * Holds one Debugger per scene in a static instance and logs an error for any campfire start tool
 * whose begin-action text is empty.
 */
using UnityEngine;

public class Debugger : MonoBehaviour 
{
	public static Debugger instance = null;

	void Awake()
	{
		if ( instance == null )
		{
			instance = this;
		}
		else if ( instance != this )
		{
			Debug.LogError("there is now two Debuggers on this scene. there should be only one", gameObject );
			Destroy(gameObject);
		}
	}


	public void TestCampfireStartTool( CampfireStartFireTool tool )
	{
		if ( tool.beginActionText == string.Empty)
		{
			Debug.LogError(tool.gameObject.name+" begin action text is empty");
		}
	}
}
