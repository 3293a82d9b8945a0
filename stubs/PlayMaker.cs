// Stand-in for PlayMaker, an editor add-on whose state machines the scenes held: its component, which the
// scripts only look up and keep, and its namespace, which they only import.
public class PlayMakerFSM : UnityEngine.MonoBehaviour
{
}

namespace HutongGames.PlayMaker
{
	internal static class ImportedOnly
	{
	}
}
