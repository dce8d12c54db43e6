// Stand-in for the game engine's scene management: there are no scene files, so a load destroys
// what DontDestroyOnLoad did not keep and raises sceneLoaded with the scene's name, at the next frame.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		public string name { get; internal set; }
		public bool isLoaded { get { return name != null; } }
		public int buildIndex { get { return -1; } }
	}

	public static class SceneManager
	{
		private static Scene s_active = new Scene { name = "Init" };

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return s_active; }

		/// <summary>A new start of the program is in the first scene, with no one listening for loads.</summary>
		internal static void Reset()
		{
			s_active = new Scene { name = "Init" };
			sceneLoaded = null;
		}

		public static void LoadScene(string pName) { LoadScene(pName, LoadSceneMode.Single); }

		public static void LoadScene(string pName, LoadSceneMode pMode)
		{
			EngineLoop.PendingScene = pName;
			EngineLoop.PendingSceneOperation = null;
		}

		public static AsyncOperation LoadSceneAsync(string pName)
		{
			AsyncOperation lOperation = new AsyncOperation();
			EngineLoop.PendingScene = pName;
			EngineLoop.PendingSceneOperation = lOperation;
			return lOperation;
		}

		internal static void DoLoad()
		{
			string lName = EngineLoop.PendingScene;
			AsyncOperation lOperation = EngineLoop.PendingSceneOperation;
			EngineLoop.PendingScene = null;
			EngineLoop.PendingSceneOperation = null;
			EngineLoop.UnloadScene();
			s_active = new Scene { name = lName };
			Time.LevelLoadTime = Time.time;
			Debug.Log("Scene loaded: " + lName);
			sceneLoaded?.Invoke(s_active, LoadSceneMode.Single);
			if (lOperation != null) lOperation.Complete();
		}
	}
}
