using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;

namespace ElroRia.RockyCore.MessageHandling {
    /// <summary>
	/// We don't allow a silent reconnect, because we want to download the new game.
	/// </summary>
	internal class SessionLostState : AConnectionState {

		public SessionLostState( ServerConnectionController pContext ) : base( pContext ) { }

		/// <summary>
		/// The popup is shown before the socket is closed. Its button reloads the game, so no
		/// reconnect is attempted from this state.
		/// </summary>
		public override void OnEnter () {
			context.UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO("account_disconnect_title", "account_disconnect_message", "server_shutdown_button_refresh", Reinit ));
			context.SocketService.Disconnect(false);
		}

		private void Reinit() {
			context.ReinitGame();
		}

		public override void OnExit () { }
	}
}
