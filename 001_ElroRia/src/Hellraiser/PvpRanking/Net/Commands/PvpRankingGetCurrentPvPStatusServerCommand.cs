/*
 * Handles the server's current PvP status reply and builds its request. On error it only reports
 * the code through the fail callback and changes no model values. On success it copies sub-rank,
 * rank, rank change and ELO into the account's PvpRankingModel. It then hands the timing values to
 * SetSeasonData and finally dispatches the success callback.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp;
using ElroRia.Hellraiser.Net.Generated.Pvp.GetCurrentPvPStatus;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	internal class PvpRankingGetCurrentPvPStatusServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				PvPCallbacks.OnPvpRankingGetCurrentStatusFailCallback.Dispatch(Msg.error);
				return;
			}

			AccountDataModel.PvpRankingModel.SubRankId = Msg.subRankId;
			AccountDataModel.PvpRankingModel.Rank = Msg.pvpRank;
			AccountDataModel.PvpRankingModel.PvpRankDifference = Msg.pvpRankChange;
			AccountDataModel.PvpRankingModel.EloRanking = Msg.pvpRankingELO;
			// Runs after the rank fields are set, so any OnSeasonStateChanged listeners it
			// triggers already see the new values. It also runs before the success callback.
			AccountDataModel.PvpRankingModel.SetSeasonData(Msg.seasonTotalTimeS, Msg.seasonTimeLeftS, Msg.preseasonTotalTimeS, Msg.preseasonTimeLeftS, Msg.dailyResetTimeLeftS);

			PvPCallbacks.OnPvpRankingGetCurrentStatusSuccessCallback.Dispatch();
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			Request request = new Request();
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetCurrentPvPStatus, request);
		}
	}
}
