/*
 * Does nothing on entry or exit; the controller stays in this state until something else changes
 * state.
 */
namespace ElroRia.RockyCore.MessageHandling {
	internal class InitialConnectionState : AConnectionState {

		public InitialConnectionState( ServerConnectionController pContext ) : base( pContext ) {}

		public override void OnEnter () { }

		public override void OnExit () { }
	}
}
