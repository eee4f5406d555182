// Stand-in for the Unity engine: UnityEngine.SceneManagement. A scene is loaded at the end of the
// frame (see Engine): the old scene's objects go, and sceneLoaded lets the host build the new one.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single, Additive }

	public struct Scene {
		internal Scene(string name) { this.name = name; }
		public string name { get; }
	}

	public static class SceneManager {
		static string active = "";
		internal static string pending;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName) { pending = sceneName; }
		public static Scene GetActiveScene() { return new Scene(active); }

		internal static void Loaded(string name) {
			active = name;
			sceneLoaded?.Invoke(new Scene(name), LoadSceneMode.Single);
		}

		internal static void Reset() {
			active = "";
			pending = null;
			sceneLoaded = null;
		}
	}
}
