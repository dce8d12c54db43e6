/*
 * Unity entry point that creates the HellraiserContext and forwards engine events into it. Scene
 * loads go to LevelLoadedCallback, each frame's Update drives TimeCallbacks.Tick, and pause or
 * resume dispatches the matching signal. It also stores the load time in Things, keeps the screen
 * awake, optionally clears the asset bundle cache and sets the target frame rate.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Core.Signals;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

namespace ElroRia.Hellraiser.Core.Config
{
    public class HellraiserContextView : strange.extensions.context.impl.ContextView
    {
        public bool clearAssetBundleChache = false;

        [SerializeField] private int targetFrameRate = 30;

        public virtual void Awake()
        {
            // The load time is taken in UTC and bound under the "clientLoadDateToken" name for
            // later lookup.
            Things.Bind(System.DateTime.UtcNow, "clientLoadDateToken");
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            if (clearAssetBundleChache)
            {
                UnityEngine.Caching.CleanCache();
            }

           context = new HellraiserContext(this);
            // The object persists across scene loads, so these forwarding callbacks keep working
            // after each scene change.
            DontDestroyOnLoad(this);

            Application.targetFrameRate = targetFrameRate;

            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        protected virtual void OnSceneLoaded(Scene pScene, LoadSceneMode pLoadSceneMode)
        {
            HellraiserContext hellraiserContext = context as HellraiserContext;
            if (hellraiserContext == null)
                return;

            // HellraiserContext's bot setup compares this scene name with "Home".
            hellraiserContext.LevelLoadedCallback.Dispatch(pScene.name);
        }

        public void Update()
        {
            (context as IUpdateableContext).TimeCallbacks.Tick();
        }

        public virtual void OnApplicationPause(bool pause)
        {
            HellraiserContext context = (HellraiserContext)this.context;
            if (context == null)
                return;

            if (pause)
            {
                // The signals stay null until the context's Start fetches them, so a pause before
                // that point is not forwarded.
                if (context.ApplicationPausedSignal != null)
                {
                    context.ApplicationPausedSignal.Dispatch();
                }
            }
            else
            {
                if (context.ApplicationResumedSignal != null)
                {
                    context.ApplicationResumedSignal.Dispatch();
                }
            }
        }
    }
}
