// Stand-in for Unity's UI, scene manager and the namespaces the scripts only import: Text and Image keep
// what is set on them (nothing is drawn); scenes are loaded by StandIn.Engine from the scenes the host registered.
using StandIn;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
		public Color color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.LoadScene(sceneName);
			return new AsyncOperation();
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation
	{
	}
}

namespace UnityEngine.Events
{
	internal static class ImportedOnly
	{
	}
}

namespace UnityEngine.EventSystems
{
	internal static class ImportedOnly
	{
	}
}
