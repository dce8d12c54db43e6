using System;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.SimpleLogger;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.Levels.Common.Constants;
using ElroRia.Hellraiser.Levels.Transition.Controller;
using UnityEngine.SceneManagement;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.Preferences.Model;
using DG.Tweening;

namespace ElroRia.Hellraiser.Levels.Transition.Commands
{
    /// <summary>
    /// loads a new level/scene with the usage of loading screen
    /// </summary>
    public class LoadLevelSignal : Signal<string, bool>
    {
        /// <summary>
        /// The one-argument form always goes through the loading screen.
        /// </summary>
        public void Dispatch(string levelToLoad)
        {
            Dispatch(levelToLoad, true);
        }

    }

    /// <summary>
    /// Command which sets up the loading screen and then triggers unity loading of the map
    /// When the Level is loaded, another callback is triggered to remove the loading screen
    /// </summary>
    internal class LoadLevelCommand : Command
    {
        #region Public

        /// <summary>
        /// Gets or sets the name of the level to load
        /// </summary>
        /// <value>The name of the level.</value>
        [Inject]
        public string LevelName { get; set; }

        /// <summary>
        /// Defines whether the loading screen should be loaded again or not
        /// </summary>
        /// <value><c>true</c> if load loading scene; otherwise, <c>false</c>.</value>
        [Inject]
        public bool LoadLoadingSceneFirst { get; set; }

        /// <summary>
        /// Level Transition Model  dependency injection
        /// </summary>
        /// <value>The level transition model.</value>
        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        /// <summary>
        /// Gets or sets the general callbacks.
        /// </summary>
        /// <value>The general callbacks.</value>
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        /// <summary>
        /// Gets or sets the UI manager dependency injection
        /// </summary>
        /// <value>The ui manager.</value>
        [Inject]
        public UIManager uiManager { get; set; }

        /// <summary>
        /// Gets or sets the pool model dependencies injection
        /// </summary>
        /// <value>The pool model.</value>
        [Inject]
        public IPoolModel PoolModel { get; set; }


        [Inject]
        public LoadingTransitionAnimationController LoadingTransitionAnimationController { get; set; }

        #endregion

        override public void Execute()
        {
            // Preferences are saved first; then every tween is killed without completing, so none
            // keep running on objects of the scene being left.
            Things.Get<IAccountPreferenceModel>().Save();

            // Kill all Dotweens
            DOTween.KillAll(false);

            if (LoadLoadingSceneFirst)
            {
                // Keeps the command alive after Execute returns until the loading animation calls
                // back; the Release there ends it.
                Retain();

                // Subscribed before BeginLoading, so a completion raised straight away is not
                // missed.
                this.LoadingTransitionAnimationController.OnBeginTransitionComplete += this.OnBeginTransitionComplete;

                this.LoadingTransitionAnimationController.BeginLoading();
            }
            else
            {
                // The direct path clears the pools and loads the level with no loading scene, no
                // scene-change callback, no UI cleanup and no NextLevel set.
                PoolModel.ClearAll();
                SceneManager.LoadScene(LevelName, LoadSceneMode.Single);
                // LoadScene finishes on the next frame, so CurrentLevel is set before the new
                // scene is active.
                LevelTransitionModel.CurrentLevel = LevelName;
            }
        }

        private void OnBeginTransitionComplete()
        {
            // Unsubscribes first, so a later transition does not call into this command after it
            // is released.
            this.LoadingTransitionAnimationController.OnBeginTransitionComplete -= this.OnBeginTransitionComplete;

            // Listeners hear of the change before the UI is cleaned up and the scene is replaced.
            GeneralCallbacks.WillChangeSceneCallback.Dispatch();

            uiManager.CleanUp();

            // NextLevel carries the real target across the switch while CurrentLevel names the
            // loading scene.
            LevelTransitionModel.NextLevel = LevelName;
            SceneManager.LoadScene(SceneConstants.LOADING, LoadSceneMode.Single);
            LevelTransitionModel.CurrentLevel = SceneConstants.LOADING;

            // Pairs with the Retain in Execute; only the loading-screen path retains.
            Release();
        }
    }
}
