/*
 * Handles the server's alliance PvP ranking reply and builds its request. An error code goes to a
 * PvPCallbacks fail callback. Otherwise the reply's rows go unchanged to a success callback, and
 * no model is updated here.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.GetAlliancePvPRanking;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	internal class PvpRankingGetAllianceRankingServerCommand : ProtoNetCommand<Response>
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
			// Empty request; the command id alone selects the alliance ranking.
			Request request = new Request();
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetAlliancePvPRanking, request);
		}
	}
}
