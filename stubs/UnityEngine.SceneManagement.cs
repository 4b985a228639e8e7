// Stand-in for the game engine's scene loading (namespace UnityEngine.SceneManagement) and for the
// namespaces UnityEngine.Events and UnityEngine.SocialPlatforms, which src/ names in using lines.
// No scene is stored: a load destroys every object not kept by DontDestroyOnLoad at the end of the
// frame, makes the loaded scene the active one and raises sceneLoaded, so that the host can build
// that scene's objects.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		/// <summary>Null when the scene was loaded by build index.</summary>
		public string name { get; internal set; }
		/// <summary>-1 when the scene was loaded by name.</summary>
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		internal static Scene activeScene;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() => activeScene;

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			Host.sceneToLoad = new Scene { name = sceneName, buildIndex = -1 };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Host.sceneToLoad = new Scene { buildIndex = sceneBuildIndex };
		}

		internal static void RaiseSceneLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);

		internal static void ClearSceneLoaded() => sceneLoaded = null;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Only so that the namespace exists for src/'s using lines.</summary>
	public interface ISocialPlatform { }
}
