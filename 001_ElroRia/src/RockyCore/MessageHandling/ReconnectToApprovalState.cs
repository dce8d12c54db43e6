/*
 * Recovers from an expired approval. It logs the error, clears every queued request and command,
 * disconnects and disposes the socket, then restarts with ConnectToServerState. Clearing runs
 * before the disconnect, so no queued message carries over into the new connection.
 */
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.RockyCore.MessageHandling {
	internal class ReconnectToApprovalState : AConnectionState {

		public ReconnectToApprovalState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			var message = "Reconnect to approval state ("+ErrorCodes.APPROVAL_EXPIERD+")";
			SimpleLogger.LoggerUtil.LogError( SimpleLogger.LoggerTags.GENERAL_APP, (int)ErrorCodes.APPROVAL_EXPIERD, message );
			// clear all enqueued messages before clearing the session
			context.SentMessagesModel.ClearAllRequestsAndCommands();
			context.SocketService.Disconnect(false);
			context.SocketService.Dispose();

			context.ChangeState( new ConnectToServerState( context ) );
		}

		public override void OnExit () {}
	}
}
