/*
 * Fetches the bundles in AssetBundleConst.PRE_LOAD_BUNDLES while Retain holds the command
 * sequence. On success it caches the UI sounds, tracks the end funnel step and releases the
 * command. On failure it logs the exception and shows the error popup, whose OK starts the
 * download again. The sequence therefore does not move on until a download succeeds. The tracking
 * manager's preload timer starts in Execute and is stopped on both success and failure.
 */
#region Using Directives

using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Constants;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterface.Components;
using System;
using ElroRia.SimpleLogger;


#endregion

namespace ElroRia.Hellraiser.Core.Commands
{
    /// <summary>
    /// Downloads the asset bundles that have to be there before the game starts and shows an error popup with retry on failure.
    /// </summary>
    internal class PreloadAssetBundlesCommand : strange.extensions.command.impl.Command
    {
        #region Properties

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public UIManager UIManager { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        #endregion

        #region Private members

        /// <summary>
        /// Used both as the logged error code and as the code shown in the error popup.
        /// </summary>
        private const int PreloadAssetBundlesErrorCode = -17;

        private TrackingManager tracker;
        #endregion

        #region Initialization

        public override void Execute()
        {
            Retain();
            tracker = Things.Get<TrackingManager>();
            tracker.TrackClientFunnel(EClientFunnelStep.PRELOADING_ASSET_BUNDLES_START);
            tracker.StartPreloadAssetBundleTimer();
            StartDownload();
        }
        #endregion

        #region Private API
        private void StartDownload()
        {
            // Each call, including each retry, starts a new download and a new promise with its
            // own handlers.
            var promise = AssetBundleModel.DownloadAssets(AssetBundleConst.PRE_LOAD_BUNDLES);
            promise.
                Then(OnSuccess).
                Fail(OnFail);

            // Hands the promise to listeners of PreloadAssetsStartCallback on each attempt.
            GeneralCallbacks.PreloadAssetsStartCallback.Dispatch(promise);
        }

        private void OnSuccess()
        {
            // The sounds are loaded from the AssetBundleModel after the download has succeeded.
            CacheUISounds();
            tracker.TrackClientFunnel(EClientFunnelStep.PRELOADING_ASSET_BUNDLES_END);
            Release();
            tracker.StopPreloadAssetBundleTimer();
        }

        private void OnFail(Exception ex)
        {
            var info = "Failed to preload asset bundles! Exception is\n" + ex;
            LoggerUtil.LogError(LoggerTags.System, PreloadAssetBundlesErrorCode, info);
            tracker.StopPreloadAssetBundleTimer();
            // The popup's OK callback retries; the command stays retained in the meantime.
            var errorVO = new ErrorPopupVO(PreloadAssetBundlesErrorCode, OnOkPressed);
            UIManager.Show(UiElementNames.ERROR_POPUP, errorVO);
        }

        private void OnOkPressed()
        {
            StartDownload();
        }

        private void CacheUISounds()
        {
            SoundManager.Instance.LoadUISounds(AssetBundleModel);
        }
        #endregion
    }
}
