/*
 * Tears down what an earlier run of the game left loaded and then restarts from the Init scene.
 * Awake first destroys the old Strange context view and saves the account preferences while they
 * are still bound. It then clears the Things bindings and the shader, coroutine, localization and
 * sound state. If Modularity was initialized, it uninstalls logging and the core modules. Start
 * loads the Init scene only after all of this has run.
 */
using Core;
using Core.Commons.Modularity;
using Core.Localization;
using Core.Logging;
using Core.Nanigans;
using Core.AndroidNative;
using Core.Payment;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Camera.VOs;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Levels.Common.Constants;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ResourceHandling;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Core.Net;

namespace ElroRia.Hellraiser.Initialization
{
    public class StartController : MonoBehaviour
    {
        private void Awake()
        {
            // strange cleanup
            // main context view
            ContextView oldContext = FindObjectOfType<ContextView>();
            // DestroyImmediate removes the old context's object within this frame, before the
            // bindings below are cleared.
            if (oldContext != null)
            {
                DestroyImmediate(oldContext.gameObject);
            }

            // The model is saved while it can still be fetched, ahead of UnbindAll.
            if (Things.Has<IAccountPreferenceModel>())
            {
                Things.Get<IAccountPreferenceModel>().Save();
            }

            Things.UnbindAll();
            ShaderReferenceObject.Clear();
            CoroutineHelper.Clear();
            Localize.Dispose();

            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.ClearAll();
            }

            // core cleanup
            if (Modularity.Initialized)
            {
                // Logging goes first, then each core module; tracking is uninstalled twice, once
                // per tracker-type key.
                LoggingModuleInstaller.Instance.Uninstall();

                UnistallCoreModules<global::Core.Tracking.CoreTrackingModule>(ETrackerType.GGSBI);
                UnistallCoreModules<global::Core.Tracking.CoreTrackingModule>(ETrackerType.GRAC);
                UnistallCoreModules<CoreNetworkModule>();
                UnistallCoreModules<CoreNanigansModule>();
                UnistallCoreModules<CoreAndroidNativeAPIModule>();
                UnistallCoreModules<CorePaymentModule>();
                UnistallCoreModules<global::Core.PushNotifications.CoreNotificationsModule>();
            }

            DestroyImmediate(global::Core.Modularity.Instance);
            // Runs after the objects above are destroyed, so assets they alone referenced can be
            // unloaded.
            Resources.UnloadUnusedAssets();
        }

        private void Start()
        {
            // Loading waits for Start, so every cleanup step in Awake has already run.
            SceneManager.LoadScene(SceneConstants.INIT);
        }

        /// <summary>
        /// Uninstalls module T only when Modularity reports it as a service, so modules that are
        /// absent are skipped.
        /// </summary>
        private void UnistallCoreModules<T>() where T : ICoreModule
        {
            if (Modularity.HasService<T>())
            {
                Modularity.UninstallModule<T>();
            }
        }

        /// <summary>
        /// Keyed variant: checks for and uninstalls only the instance registered under the given
        /// key, such as a tracker type.
        /// </summary>
        private void UnistallCoreModules<T>(object key) where T : ICoreModule
        {
            if (Modularity.HasService<T>(key))
            {
                Modularity.UninstallModule<T>(key);
            }
        }
    }
}
