/*
 * When executed, sends the personal ranking request built by
 * PvpRankingGetMyRankingServerCommand.CreateRequest; it reads no input and changes no state
 * itself.
 */
using ElroRia.Hellraiser.PvpRanking.Net.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.PvpRanking.Commands
{
	public class PvpRankingGetMyRankingPreServerCommand : Command
	{
		[Inject]
		public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

		public override void Execute()
		{
			SendServerMessageSignal.Dispatch(PvpRankingGetMyRankingServerCommand.CreateRequest());
		}
	}
}
