/*
 * Shown when the server reports a client version that is too low. OnEnter opens an error popup
 * whose description id comes from the error code, then logs the connection model and the outdated
 * client version. OnExit closes the popup. The popup's action opens the store page for this app.
 */
namespace ElroRia.RockyCore.MessageHandling {
    using ElroRia.Hellraiser.Localization.Constants;
    using ElroRia.Hellraiser.Net.Generated;
    using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
    using ElroRia.RockyCore.UserInterfaces.VOs;
    using ElroRia.RockyCore.UserInterfaces.Views;
    using ElroRia.SimpleLogger;
    using System;
    using UnityEngine;

    internal class VersionTooLowState : AConnectionState {
        private ErrorCodes error;
        /// <summary>
        /// Null until OnEnter shows the popup; OnExit checks for null before closing it.
        /// </summary>
        private AViewController errorPopup;

        public VersionTooLowState(ServerConnectionController pContext, ErrorCodes pError) : base(pContext) {
            this.error = pError;
        }

        public override void OnEnter() {
            // The error code is cast to int to build the text id, so each error code maps to its
            // own description entry.
            ErrorPopupVO properties = new ErrorPopupVO("error_title", TextIDComposer.GetErrorDescriptionID((int) this.error), new Action(this.OnVersionTooLow), null);
            this.errorPopup = base.context.UIManager.Show(UiElementNames.ERROR_POPUP, properties, null);
            // Concatenating the ConnectionModel uses its ToString, so the log shows the protocol,
            // host, port and zone.
            string message = string.Concat(new object[] {
                ErrorCodes.CLIENT_VERSION_TOO_LOW,
                ": Version check done on server '",
                base.context.ConnectionModel,
                "' with outdated version ",
                base.context.VersionsModel.CurrentClientVersion
            });
            LoggerUtil.LogError(LoggerTags.PROTOBUFNET, (int) this.error, message, new object[0]);
        }

        public override void OnExit() {
            if (this.errorPopup != null) {
                this.errorPopup.Close();
            }
        }

        private void OnVersionTooLow() {
            // Builds a market URL from the app's bundle identifier. The connection state stays
            // unchanged after the page opens.
            Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
        }
    }
}
