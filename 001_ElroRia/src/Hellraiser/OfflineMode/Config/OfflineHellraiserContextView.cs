using ElroRia.Hellraiser.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ElroRia.Hellraiser.OfflineMode.Config
{
	/// <summary>
	/// Root of the offline scene (SceneConstants.OFFLINE_INIT). Creates the offline context, survives
	/// scene loads and forwards scene-loaded, frame and pause events into it.
	/// </summary>
	public class OfflineHellraiserContextView : strange.extensions.context.impl.ContextView
	{
		public void Awake()
		{
			context = new OfflineHellraiserContext(this);
			DontDestroyOnLoad(this);

			SceneManager.sceneLoaded += OnSceneLoaded;
		}

		private void OnSceneLoaded(Scene pScene, LoadSceneMode pLoadSceneMode)
		{
			OfflineHellraiserContext offlineContext = context as OfflineHellraiserContext;
			if (offlineContext == null)
				return;

			offlineContext.LevelLoadedCallback.Dispatch(pScene.name);
		}

		public void Update()
		{
			(context as IUpdateableContext).TimeCallbacks.Tick();
		}

		public void OnApplicationPause(bool pause)
		{
			IUpdateableContext offlineContext = context as IUpdateableContext;
			if (offlineContext == null || offlineContext.ApplicationPausedSignal == null)
				return;

			if (pause)
			{
				offlineContext.ApplicationPausedSignal.Dispatch();
			}
			else
			{
				offlineContext.ApplicationResumedSignal.Dispatch();
			}
		}
	}
}
