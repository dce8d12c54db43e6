/*
 * Owns the connection state machine and the path that outgoing requests take. OnPostConstruct
 * starts in InitialConnectionState. Connect, ReinitGame, OnSessionLost, OnConnectionLost and
 * OnConnectionFailed each create a fresh state and pass it to ChangeState. Send records each
 * request in SentMessagesModel and writes it to the socket only while connected. OnMessageReceived
 * wraps incoming binary commands and dispatches them on ServerResponseSignal. The states reach the
 * injected models, signals and callbacks through this controller.
 */
using System;
using Core.Net;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Core.Commands;
using ElroRia.Hellraiser.Localization.Constants;
using ElroRia.Hellraiser.Net.Enums;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.BusyBlocker;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Commands;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.RockyCore.MessageHandling
{
    public class ServerConnectionController
	{
        #region Injected fields
        [Inject]
        public ISocketService SocketService { get; set; }

        [Inject]
        public SentMessagesModel SentMessagesModel { get; set; }

        [Inject]
        public ConnectionModel ConnectionModel { get; set; }

        [Inject]
        public SelectZoneSignal SelectZoneSignal { get; set; }

        [Inject]
        public ServerResponseSignal ServerResponseSignal { get; set; }

        [Inject]
        public UIManager UIManager { get; set; }

        [Inject]
        public ServerConnectionCallbacks ServerConnectionCallbacks { get; set; }

        [Inject]
        public VersionsModel VersionsModel { get; set; }

        [Inject]
        public ConnectToServerSignal ConnectToServerSignal { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public LoadAccountDataSignal LoadAccountDataSignal { get; set; }

        [Inject]
        public LoadAccountPreferencesSignal LoadAccountPreferencesSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public LoadLevelSignal LoadLevelSignal { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public InitializeServerDependantSystemsSignal InitializeServerDependantSystemsSignal { get; set; }

        [Inject]
        public ConnectToFacebookSignal ConnectToFacebookSignal { get; set; }

        [Inject]
        public SaveAccountDataSignal SaveAccount { get; set; }

        [Inject]
        public SpecialOffersModel SpecialOffersModel { get; set; }

        #endregion Injected fields

        /// <summary>
        /// Set in OnPostConstruct; ChangeState calls OnExit on it, so it must not be null when a
        /// state change happens.
        /// </summary>
        private AConnectionState currentState;

        #region PostConstruct
        [PostConstruct]
		public void OnPostConstruct()
		{
			currentState = new InitialConnectionState(this);
		}
        #endregion PostConstruct

        /// <summary>
        /// Starts as an empty delegate, so Send can invoke it without a null check.
        /// </summary>
        public System.Action OnSendingMessageWhileDisconnected = () => {};

		public bool Send(ISendProtoNetMessageVO messageVO)
		{
            // The request is recorded before the status check, so a request made while
            // disconnected is still resent by SentMessagesModel once a connection completes.
            bool added = SentMessagesModel.AddInSentRequests(messageVO);

            if (SocketService.status == NetworkStatus.CONNECTED)
            {
                // A duplicate command id is neither shown nor sent, yet Send still returns true;
                // the earlier request with that id stays pending.
                if (added)
                {
                    ShowBlocker();
                    SocketService.Send(messageVO.CreateBinaryCommand());
                }
            }
			else
            {
                // Disconnected: the blocker goes up anyway, and false tells the caller the request
                // did not go out now.
                ShowBlocker();
                OnSendingMessageWhileDisconnected();
				return false;
            }

			return true;
		}

        private void ShowBlocker()
        {
            // The blocker is shown only if it is not already visible, so repeated sends do not
            // stack blockers.
            if (!UIManager.IsVisible(UiElementNames.BUSY_BLOCKER))
            {
                UIManager.Show(UiElementNames.BUSY_BLOCKER, new BusyBlockerPopupVO(string.Empty), null);
            }
        }

        public void OnMessageReceived(BinaryServerCommand msg)
        {
            ServerMessageVO serverMessageVo = new ServerMessageVO(msg.CommandID, msg.Payload);

            ServerResponseSignal.Dispatch(serverMessageVo);
        }

        public void ReinitGame()
        {
            //For now we have to revert all state
            ChangeState(new ReinitGameState(this));
        }

		public void Connect()
		{
            ChangeState(new ConnectToServerState(this));
		}

		public void OnSessionLost()
        {
            ChangeState(new SessionLostState(this));
        }

        public void OnConnectionLost()
        {
            ChangeState(new ConnectionLostState(this));
        }

        public void OnConnectionFailed(ConnectionError error)
        {
            ChangeState(new ConnectionFailedState(this));
        }

        /// <summary>
        /// currentState is replaced before OnEnter runs. A state that calls ChangeState from inside
        /// its own OnEnter therefore has its own OnExit called, not the previous state's. The
        /// previous state's callbacks are already detached by the time the new state subscribes.
        /// </summary>
        public void ChangeState(AConnectionState newState)
        {
            currentState.OnExit(); 
            this.currentState = newState;
            this.currentState.OnEnter();
        }

        /// <summary>
        /// Compares references, so only the exact state instance matches.
        /// </summary>
        public bool IsCurrentState(AConnectionState state)
        {
            return currentState == state;
        }

        /// <summary>
        /// SpecialOffers will be reset because there are some side effects for some offers such as active timers from the last session
        /// that blocks players from buying again. This issue can be solved if they will be reset during the reconnect.
        ///
        /// The other models have already the side effect that they may list only some of the received server state. Because of that
        /// they are persisted and reloaded just in case with level reload instead of clearing.
        /// </summary>
        public void ClearDataOnSilentReconnect()
        {
            SpecialOffersModel.Reset();
        }
	}
}
