// Stand-in for the game engine's player loop: the scene's root objects, the frame (Start, Update,
// coroutines, LateUpdate, end of frame, destruction) and scene loads. RunFrame/Run are the entry
// that the start example calls, in place of the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private static readonly List<GameObject> s_roots = new List<GameObject>();
		private static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		private static readonly Queue<Action> s_mainThread = new Queue<Action>();
		internal static string PendingScene;
		internal static AsyncOperation PendingSceneOperation;
		internal static bool QuitRequested;

		internal static void AddRoot(GameObject pGameObject) { if (!s_roots.Contains(pGameObject)) s_roots.Add(pGameObject); }
		internal static void RemoveRoot(GameObject pGameObject) { s_roots.Remove(pGameObject); }
		internal static IEnumerable<GameObject> Roots() { return s_roots.Where(g => !g._destroyed).ToList(); }

		internal static IEnumerable<GameObject> AllGameObjects()
		{
			foreach (GameObject lRoot in Roots())
			{
				foreach (GameObject lGo in Walk(lRoot)) yield return lGo;
			}
		}

		private static IEnumerable<GameObject> Walk(GameObject pGameObject)
		{
			yield return pGameObject;
			foreach (Transform lChild in pGameObject.transform.Children.ToList())
			{
				foreach (GameObject lGo in Walk(lChild.gameObject)) yield return lGo;
			}
		}

		internal static void ScheduleDestroy(Object pObject, float pDelay)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(pObject, Time.time + pDelay));
		}

		/// <summary>Runs an action on the frame loop's thread in the next frame, after its Start calls.</summary>
		public static void Post(Action pAction) { lock (s_mainThread) s_mainThread.Enqueue(pAction); }

		/// <summary>True once Application.Quit was called.</summary>
		public static bool HasQuit { get { return QuitRequested; } }

		/// <summary>Runs one frame of the engine.</summary>
		public static void RunFrame()
		{
			Time.Advance();
			// The lines posted before this frame (typed taps) are its input: they run as the engine's
			// input does, after the Start calls (a view shown in the frame before is initialized).
			Action[] lPosted;
			lock (s_mainThread) { lPosted = s_mainThread.ToArray(); s_mainThread.Clear(); }
			if (PendingScene != null) SceneManager.DoLoad();

			List<MonoBehaviour> lBehaviours = ActiveBehaviours();
			foreach (MonoBehaviour lMb in lBehaviours)
			{
				if (!lMb.Started && lMb.isActiveAndEnabled && !lMb._destroyed)
				{
					lMb.Started = true;
					Messages.Call(lMb, "Start");
				}
			}
			foreach (Action lAction in lPosted)
			{
				try { lAction(); } catch (Exception lEx) { Debug.LogException(lEx); }
			}
			foreach (MonoBehaviour lMb in lBehaviours) if (lMb.isActiveAndEnabled && lMb.Started) Messages.Call(lMb, "FixedUpdate");
			foreach (MonoBehaviour lMb in lBehaviours) if (lMb.isActiveAndEnabled && lMb.Started) Messages.Call(lMb, "Update");
			foreach (MonoBehaviour lMb in lBehaviours) if (!lMb._destroyed && lMb.gameObject.activeInHierarchy) { lMb.TickInvokes(); lMb.TickCoroutines(false); }
			// The objects made in this frame's Start or Update get their Start before the frame ends.
			foreach (MonoBehaviour lMb in ActiveBehaviours()) if (!lMb.Started && lMb.isActiveAndEnabled && !lMb._destroyed) { lMb.Started = true; Messages.Call(lMb, "Start"); }
			foreach (MonoBehaviour lMb in lBehaviours) if (lMb.isActiveAndEnabled && lMb.Started) Messages.Call(lMb, "LateUpdate");
			foreach (MonoBehaviour lMb in ActiveBehaviours()) if (!lMb._destroyed) lMb.TickCoroutines(true);

			foreach (KeyValuePair<Object, float> lEntry in s_destroyQueue.Where(e => e.Value <= Time.time).ToList())
			{
				s_destroyQueue.Remove(lEntry);
				lEntry.Key.DestroyNow();
			}
		}

		private static List<MonoBehaviour> ActiveBehaviours()
		{
			return AllGameObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Runs frames at the target frame rate until Application.Quit is called.</summary>
		public static void Run()
		{
			while (!QuitRequested)
			{
				DateTime lStart = DateTime.UtcNow;
				RunFrame();
				int lFrameMs = 1000 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
				int lLeft = lFrameMs - (int)(DateTime.UtcNow - lStart).TotalMilliseconds;
				if (lLeft > 0) Thread.Sleep(lLeft);
			}
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour lMb in ActiveBehaviours()) Messages.Call(lMb, "OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		/// <summary>Destroys every object and forgets the frame loop's state, as a new start of the program would.</summary>
		public static void Reset()
		{
			foreach (GameObject lRoot in Roots()) lRoot.DestroyNow();
			s_roots.Clear();
			s_destroyQueue.Clear();
			lock (s_mainThread) s_mainThread.Clear();
			PendingScene = null;
			SceneManagement.SceneManager.Reset();
			QuitRequested = false;
			PlayerPrefs.Forget();
			// A new start runs at the normal time scale, whatever the last game left (a battle's end pauses it).
			Time.timeScale = 1f;
		}

		internal static void UnloadScene()
		{
			foreach (GameObject lRoot in Roots().Where(g => !g.KeptOnLoad)) lRoot.DestroyNow();
		}
	}
}
