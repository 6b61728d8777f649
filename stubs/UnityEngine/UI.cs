// Stand-in for the Unity engine: the UI components that the scripts set.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Button : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
	}
}
