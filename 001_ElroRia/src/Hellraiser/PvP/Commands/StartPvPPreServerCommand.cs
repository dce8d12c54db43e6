/*
 * Starts a PvP combat against the opponent whose id the signal carries: the command gets that UUID
 * injected and sends the request that StartPvPCombatServerCommand.CreateRequest builds for it.
 */
using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.PvP.Commands
{
	/// <summary>
	/// Carries the account id of the opponent to attack.
	/// </summary>
	public class StartPvPPreServerSignal : Signal<UUID>
	{
	}

	public class StartPvPPreServerCommand : Command
	{
		/// <summary>
		/// Filled from the StartPvPPreServerSignal argument, because Strange injects a signal's
		/// values into its command by type.
		/// </summary>
		[Inject]
		public UUID OpponentId { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

		public override void Execute()
		{
			SendServerMessageSignal.Dispatch(StartPvPCombatServerCommand.CreateRequest(OpponentId));
		}
	}
}
