/*
 * Connection state that sends the version check and reacts to its outcome. OnEnter attaches its
 * handlers to ServerConnectionCallbacks before sending, so no result can arrive unheard. OnExit
 * detaches them again. Success leads to RegisterOrLoginState; on the first success this waits
 * until server-dependent systems finish initializing. A mismatch reinitializes the game, too-high
 * and too-low versions move to their own states, and maintenance mode shows an error popup whose
 * button reinitializes.
 */
namespace ElroRia.RockyCore.MessageHandling
{
    using ElroRia.Hellraiser.Account.Commands;
    using ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.Hellraiser.Tracking;
    using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
    using ElroRia.RockyCore.UserInterfaces.VOs;

    internal class VersionCheckState : AConnectionState
    {
        public VersionCheckState(ServerConnectionController pContext) : base(pContext)
        {
        }

        public override void OnEnter()
        {
            context.ServerConnectionCallbacks.OnVersionCheckFirstSuccess += OnVersionCheckFirstSuccess;
            context.ServerConnectionCallbacks.OnVersionCheckSuccess += OnVersionCheckSuccess;
            context.ServerConnectionCallbacks.OnVersionCheckMissmatch += OnVersionCheckMissmatch;
            context.ServerConnectionCallbacks.OnVersionCheckTooHigh += OnVersionCheckTooHigh;
            context.ServerConnectionCallbacks.OnVersionCheckTooLow += OnVersionCheckTooLow;
            context.ServerConnectionCallbacks.OnVersionCheckMaintainenceModeActive += OnVersionMaintainenceModeActive;

            // Goes through context.Send, so while disconnected the request is held in
            // SentMessagesModel and resent once a connection completes.
            context.Send(VersionCheckServerCommand.CreateRequest(context.VersionsModel, Things.Get<TrackingModel>().PlatformID_GameServer));
        }

        public override void OnExit()
        {
            context.ServerConnectionCallbacks.OnVersionCheckFirstSuccess -= OnVersionCheckFirstSuccess;
            context.ServerConnectionCallbacks.OnVersionCheckSuccess -= OnVersionCheckSuccess;
            context.ServerConnectionCallbacks.OnVersionCheckMissmatch -= OnVersionCheckMissmatch;
            context.ServerConnectionCallbacks.OnVersionCheckTooHigh -= OnVersionCheckTooHigh;
            context.ServerConnectionCallbacks.OnVersionCheckTooLow -= OnVersionCheckTooLow;
            context.ServerConnectionCallbacks.OnVersionCheckMaintainenceModeActive -= OnVersionMaintainenceModeActive;
        }

        private void OnVersionMaintainenceModeActive()
        {
            // Skips the popup if an error popup is already visible, so repeated maintenance
            // callbacks do not stack dialogs.
            if (!context.UIManager.IsVisible(UiElementNames.ERROR_POPUP))
            {
                // The popup's button callback is OnVersionCheckMissmatch, which moves to
                // ReinitGameState.
                context.UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO("server_shutdown_title", "server_shutdown_description", "server_shutdown_button_refresh", OnVersionCheckMissmatch, null, null), null);
            }
        }

        private void OnVersionCheckFirstSuccess()
        {
            // The listener is added before the dispatch, so ProceedAuthentication still runs if
            // initialization finishes during Dispatch.
            context.GeneralCallbacks.FinishSystemInitializationSignal.AddListener(ProceedAuthentication);
            context.InitializeServerDependantSystemsSignal.Dispatch();
        }

        private void OnVersionCheckSuccess()
        {
            ProceedAuthentication();
        }

        private void ProceedAuthentication()
        {
            // Removes itself so later initialization signals cause no further state change. On the
            // plain-success path nothing was added, and the removal does nothing.
            context.GeneralCallbacks.FinishSystemInitializationSignal.RemoveListener(ProceedAuthentication);
            // ChangeState runs this state's OnExit, which detaches every version-check handler.
            context.ChangeState(new RegisterOrLoginState(context));
        }
        
        private void OnVersionCheckMissmatch()
        {
            context.ChangeState(new ReinitGameState(context));
        }

        private void OnVersionCheckTooHigh(string pApprovalZoneName, string pApprovalServerName)
        {
            context.ChangeState(new VersionTooHighState(context, pApprovalZoneName, pApprovalServerName));
        }

        private void OnVersionCheckTooLow(ElroRia.Hellraiser.Net.Generated.ErrorCodes pError)
        {
            context.ChangeState(new VersionTooLowState(context, pError));
        }
    }
}
