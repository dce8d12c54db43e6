/*
 * Handles the server's top PvP players reply and builds its request. An error code goes to a
 * PvPCallbacks fail callback; otherwise the rows go unchanged to a success callback. No model is
 * updated here.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.GetPvPTop;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	internal class PvpRankingGetTopPlayersServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				PvPCallbacks.OnPvpRankingGetMyRankingFailCallback.Dispatch(Msg.error);
				return;
			}

			PvPCallbacks.OnPvpRankingGetMyRankingSuccessCallback.Dispatch(Msg.rows);
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			// Empty request; the command id alone selects the operation.
			Request request = new Request();
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetPvPTop, request);
		}
	}
}
