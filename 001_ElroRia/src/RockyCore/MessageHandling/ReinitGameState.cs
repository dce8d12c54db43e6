/*
 * Restarts the game by dispatching a load of the level named "Start" on entry; exit does nothing.
 */
using ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.RockyCore.MessageHandling {
	internal class ReinitGameState : AConnectionState {

		public ReinitGameState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			context.LoadLevelSignal.Dispatch("Start");
		}

		public override void OnExit () { }
	}
}
