/*
 * Final state: entering it reports completion through the connection callbacks, and leaving it
 * does nothing.
 */
namespace ElroRia.RockyCore.MessageHandling {
	internal class ConnectedState : AConnectionState {

		public ConnectedState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			context.ServerConnectionCallbacks.OnConnectionComplete();
		}

		public override void OnExit () { }
	}
}
