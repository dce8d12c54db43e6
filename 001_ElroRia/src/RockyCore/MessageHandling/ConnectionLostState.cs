/*
 * Decides how to recover after the connection drops. If a shutdown is in progress with at most one
 * second left, it shows a refresh popup that moves to ReinitGameState. If messages are already
 * queued, it reconnects at once. Otherwise it waits until something tries to send while
 * disconnected and only then reconnects. Before reconnecting, and again on exit, it removes the
 * listed login and initial-data requests from the sent-messages model.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;

namespace ElroRia.RockyCore.MessageHandling {
    internal class ConnectionLostState : AConnectionState {

	    /// <summary>
	    /// IDs of the login-sequence requests that ClearPendingInitialCommands removes from the
	    /// pending requests.
	    /// </summary>
	    private static readonly int[] INITIAL_COMMAND_IDS = {
		    ClientMessageIDs.GET_INITIAL_DATA_COMMAND,
		    ClientMessageIDs.LOGIN_SERVER_CMD,
		    ClientMessageIDs.GET_SESSIONID_CMD,
		    ClientMessageIDs.REGISTER_ACCOUNT_CMD,
		    ClientMessageIDs.STORY_OF_MONEY_SEEN_CMD,
		    ClientMessageIDs.RESET_FIRST_SESSION_STATE_CMD
	    };

        public ConnectionLostState( ServerConnectionController pContext ) : base( pContext ) { }

        public override void OnEnter() {
	        // Using <= 1 also catches zero or negative remaining time, so an overdue shutdown
	        // still shows the popup.
	        if( context.ConnectionModel.IsShutdownInProgress && context.ConnectionModel.TimeLeftTillShutdownInSeconds <= 1 ) {
		        if( !context.UIManager.IsVisible( UiElementNames.ERROR_POPUP ) ) {
			        context.UIManager.Show( UiElementNames.ERROR_POPUP,
				        new ErrorPopupVO( "server_shutdown_title", "server_shutdown_description", "server_shutdown_button_refresh", Reinit ) );
		        }
	        } else if( context.SentMessagesModel.HasEnqueuedMessages ) { // when the shutdown is not immediate, only new tasks to perform will trigger the reconnect instead of the connection failing
		        Reconnect();
	        } else {
		        // No reconnect happens yet; the handler below starts one on the first send
		        // attempt.
		        context.OnSendingMessageWhileDisconnected += OnSendingMessageWhileDisconnected;
	        }
        }

        private void Reinit() {
			context.ChangeState( new ReinitGameState( context ) );
		}

        public override void OnExit() {
	        context.OnSendingMessageWhileDisconnected -= OnSendingMessageWhileDisconnected;
	        ClearPendingInitialCommands();
        }

        private void OnSendingMessageWhileDisconnected () {
	        // The handler unsubscribes before reconnecting, so only the first send while
	        // disconnected triggers a reconnect.
	        context.OnSendingMessageWhileDisconnected -= OnSendingMessageWhileDisconnected;
	        Reconnect();
        }

        private void Reconnect() {
	        ClearPendingInitialCommands();
	        context.ChangeState( new ConnectToServerState( context ) );
        }

        private void ClearPendingInitialCommands () {
	        for( int i = 0; i < INITIAL_COMMAND_IDS.Length; i++ ) {
		        var id = INITIAL_COMMAND_IDS[i];
				context.SentMessagesModel.RemoveFromRequests( id );
	        }
        }
    }



}
