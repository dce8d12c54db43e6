/*
 * Runs when the transition scene starts. It clears the UI, the pools and the resource cache, then
 * resets the time scale. The next level is either loaded at once or only after the needed asset
 * bundles have downloaded. The download goes through a MultiPromise: success clears the model's
 * bundle list and dispatches the level load, while failure logs the error and shows a popup whose
 * OK button starts the same download again. The bundle list is stored in a field so that each
 * retry asks for the same names. Resources to pre-cache are requested last, after the level load
 * or download has been started.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.ResourceHandling;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElroRia.Hellraiser.Levels.Transition.Controller
{
	internal class LevelTransitionController : ASceneController
	{
		#region ----------------------------------------------------- Fields

		/// <summary>
		/// Taken from the model once in Initialize. Every retry of LoadBundlesForLevel reuses it
		/// unchanged.
		/// </summary>
		private List<string> bundlesToLoad;

		#endregion

		#region ---------------------------------------------------- Injects

		[Inject]
		public UIManager UiManager { get; set; }

		[Inject]
		public LevelTransitionModel LevelTransitionModel { get; set; }

		[Inject]
		public LoadLevelSignal LoadLevelSignal { get; set; }

		[Inject]
		public IPoolModel PoolModel { get; set; }

		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }

		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }

		[Inject]
		public IResourcesService ResourcesService { get; set; }

		#endregion

		#region ---------------------------------------------- Abstract methods

		public override void Initialize()
		{
			base.Initialize();
			UiManager.CleanUp();
			PoolModel.ClearAll();
			ResourcesService.ClearCache();

			// reset timeScale after clearing!
			Time.timeScale = 1f;

			bundlesToLoad = LevelTransitionModel.GetBundlesToLoad();
			for (int i = 0; i < bundlesToLoad.Count; i++)
			{
			}

			// With nothing to download, the level signal is dispatched synchronously, so it runs
			// before the pre-cache requests below.
			if (bundlesToLoad.Count == 0)
			{
				LoadNextLevel();
			}
			else
			{
				LoadBundlesForLevel();
			}

			// Only the Get calls matter here; each returned object is discarded.
			List<string> preCacheResources = LevelTransitionModel.GetResourcesToPreCache();
			for (int i = 0; i < preCacheResources.Count; i++)
			{
				string resourcePath = preCacheResources[i];
				ResourcesService.Get<Object>(resourcePath);
			}
		}

		private void LoadBundlesForLevel()
		{
			// Then and Fail are attached before the promise is handed to the start callback, so
			// listeners get a promise that is already wired.
			MultiPromise loadBundlePromise = AssetBundleModel.DownloadAssets(bundlesToLoad.ToArray());
			loadBundlePromise.Then(LoadLevel);
			loadBundlePromise.Fail(OnFail);

			GeneralCallbacks.LevelTransitionLoadStartCallback.Dispatch(loadBundlePromise);
		}

		/// <summary>
		/// Logs the failure, then shows the error popup with code -18. Pressing OK calls
		/// LoadBundlesForLevel again with the same bundlesToLoad, and this can repeat any number of
		/// times.
		/// </summary>
		private void OnFail(Exception ex)
		{
			string message = "Failed to load asset bundles while loading next level (" + LevelTransitionModel.NextLevel + ")! Exception is\n" + ex;
			LoggerUtil.LogError(LoggerTags.ASSET_BUNDLES, message);

			ErrorPopupVO view = new ErrorPopupVO(-18, OnOkPressed);
			UiManager.Show(UiElementNames.ERROR_POPUP, view, null);
		}

		private void OnOkPressed()
		{
			LoadBundlesForLevel();
		}

		/// <summary>
		/// The model's bundle list is cleared only on success. After a failure it stays as it was,
		/// so a retry fetches the same set.
		/// </summary>
		private void LoadLevel()
		{
			LevelTransitionModel.ClearBundlesToLoad();
			LoadNextLevel();
		}

		private void LoadNextLevel()
		{
			LoadLevelSignal.Dispatch(LevelTransitionModel.NextLevel, false);
		}

		#endregion
	}
}
