// Stand-in for Unity's UI (UnityEngine.UI) and scene manager (UnityEngine.SceneManagement): the
// members these scripts call. Nothing is drawn.
namespace UnityEngine.UI {
	public class Slider : Behaviour {
		public float minValue, maxValue = 1;
		float current;

		public float value {
			get => current;
			set => current = Mathf.Clamp(value, minValue, maxValue);
		}
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	/// <summary>
	/// A load takes effect at the next frame, as in Unity.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
		public static void LoadScene(string sceneName) => Engine.pending = Engine.SceneIndex(sceneName);
		public static Scene GetActiveScene() => new Scene { name = Engine.SceneName(Engine.current) };
	}
}
