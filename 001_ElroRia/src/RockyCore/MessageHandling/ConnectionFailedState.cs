/*
 * Retries a failed connection by going back to ConnectToServerState until the attempt counter
 * reaches the model's maximum. Every pass, including the ones that give up, raises
 * ReconnectsInThisGameSession. At the limit the counter goes back to zero and an error popup
 * appears, and its button calls Reconnect to start a new round of attempts.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;

namespace ElroRia.RockyCore.MessageHandling {
	internal class ConnectionFailedState : AConnectionState {

		public ConnectionFailedState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			Reconnect();
		}

		public override void OnExit () { }

		private void Reconnect() {
			context.ConnectionModel.ReconnectsInThisGameSession++;
			// With MaxConnectionAttempts 3, passes that see counts 0, 1 and 2 retry and raise the
			// count to 3; the next pass resets it to 0 and shows the popup.
			if( context.ConnectionModel.ConnectionAttempts < context.ConnectionModel.MaxConnectionAttempts ) {
				context.ConnectionModel.ConnectionAttempts++;
				context.ChangeState( new ConnectToServerState( context ) );
			} else {
				context.ConnectionModel.ConnectionAttempts = 0;
				
				// During a shutdown or maintenance the popup shows shutdown text and nothing is
				// logged. Otherwise a CANNOT_CONNECT error is logged with the model and its flags.
				if( context.ConnectionModel.IsShutdownInProgress || context.ConnectionModel.IsUnderMaintenance ) {
					// Skipped while an error popup is already visible, so repeated failures don't
					// stack popups.
					if( !context.UIManager.IsVisible( UiElementNames.ERROR_POPUP ) ) {
						context.UIManager.Show( UiElementNames.ERROR_POPUP,
							new ErrorPopupVO( "server_shutdown_title", "server_shutdown_description", "server_shutdown_button_refresh", Reconnect ) );
					}
				} else {
					var message = "Can't connect to server "
					              + context.ConnectionModel + " Shutdown: "
					              + context.ConnectionModel.IsShutdownInProgress + " Maintenance: "
					              + context.ConnectionModel.IsUnderMaintenance;
					SimpleLogger.LoggerUtil.LogError( SimpleLogger.LoggerTags.GENERAL_APP, (int)ErrorCodes.CANNOT_CONNECT, message );
					if( !context.UIManager.IsVisible( UiElementNames.ERROR_POPUP ) ) {
						context.UIManager.Show( UiElementNames.ERROR_POPUP,
							new ErrorPopupVO( (int)ErrorCodes.CANNOT_CONNECT, Reconnect ) );
					}
				}
			}
		}
	}
}
