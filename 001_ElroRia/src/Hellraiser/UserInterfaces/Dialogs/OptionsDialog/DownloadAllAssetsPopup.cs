/*
 * Popup that reports progress while every asset bundle downloads, then shows completion and an OK
 * button. The download controller or its caller drives the view through SetProgress,
 * SetDescription, OkButtonSetActive and SetCompleted. A failure reported by the controller logs
 * the exception and opens an error popup whose retry restarts the download and whose cancel closes
 * this popup.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser;
using ElroRia.Hellraiser.FileLoading.Components;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    public class DownloadAllAssetsPopup : BaseConfirmationPopup
    {
        #region Variables

        [SerializeField]
        private DownloadAllAssetBundleDownloadController downloadAllAssetBundleDownloadController;

        [SerializeField]
        private TextMeshProUGUI txtStatus;
        [SerializeField]
        private Slider progressBar;

        private UIButton okButton;

        #endregion

        #region Methods

        /// <summary>
        /// Returns early when already initialized; otherwise it wires OK to Close and subscribes to
        /// the controller's failure event, so okButton is only set after this has run.
        /// </summary>
        public override void InitPopupView()
        {
            if (isInitialized)
            {
                return;
            }

            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("download_all_asset_bundles_title"));

            okButton = GetButtonByContainerName("OkButton");
            okButton.onClick.AddListener(Close);
            okButton.text = Localize.Text("basic_dialog_ok");

            downloadAllAssetBundleDownloadController.OnFailedToDownload += DownloadFailed;
        }

        /// <summary>
        /// Progress is the byte ratio, e.g. 512 of 2048 gives 0.25. The status text and bar are
        /// shown only when totalBytes is above zero.
        /// </summary>
        public void SetProgress(int currentBytes, int totalBytes)
        {
            string status = Localize.Text("downloading_assetbundle_text",
                new System.Collections.Hashtable
                {
                    {"{X}", LoadingProgressComponent.LocalizeBytes(currentBytes)},
                    {"{Y}", LoadingProgressComponent.LocalizeBytes(totalBytes)},
                });

            txtStatus.gameObject.SetActive(totalBytes > 0);
            txtStatus.text = status;

            progressBar.gameObject.SetActive(totalBytes > 0);
            progressBar.value = (float)currentBytes / totalBytes;
        }

        /// <summary>
        /// Overwrites the status line only; visibility and the bar are left as they are.
        /// </summary>
        public void SetDescription(string text)
        {
            txtStatus.text = text;
        }

        /// <summary>
        /// Depends on okButton having been set by InitPopupView.
        /// </summary>
        public void OkButtonSetActive(bool state)
        {
            okButton.gameObject.SetActive(state);
        }

        #endregion
        
        #region Events

        /// <summary>
        /// Logs the full exception, then shows a CANCEL_RETRY error popup; this popup stays open
        /// underneath until the user chooses.
        /// </summary>
        private void DownloadFailed(Exception pEx)
        {
            LoggerUtil.LogError(LoggerTags.ERROR, $"Failed to download all asset bundles! Exception is\n{pEx}");

            ErrorPopupVO vo = new ErrorPopupVO(ErrorPopupMode.CANCEL_RETRY, onRetry, OnCancel);
            UiManager.Show(UiElementNames.ERROR_POPUP, vo);
        }

        private void OnCancel()
        {
            Close();
        }
        
        /// <summary>
        /// Asks the controller to start the download again, passing true.
        /// </summary>
        private void onRetry()
        {
            downloadAllAssetBundleDownloadController.StartDownload(true);
        }

        /// <summary>
        /// Forces the bar to full and shows the completed text and the OK button, whatever the last
        /// reported byte counts were.
        /// </summary>
        public void SetCompleted()
        {
            progressBar.value = 1.0f;
            txtStatus.text = Localize.Text("download_all_asset_bundles_completed");
            OkButtonSetActive(true);
        }
        
        #endregion
    }
}
