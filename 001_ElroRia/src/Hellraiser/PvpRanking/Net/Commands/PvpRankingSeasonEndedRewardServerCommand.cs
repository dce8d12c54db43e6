/*
 * Handles the server's season-end reward notice and ignores error replies without feedback.
 * Otherwise it clears the model's reward flag and passes the obtained products through
 * ParseRewardHelper.ParseAndConsolidateRewards. It then shows the season reward popup with those
 * rewards, ranking ELO, carry-over ELO, rank and sub-division.
 */
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.SeasonRewardNotification;
using ElroRia.Hellraiser.PvpRanking.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	internal class PvpRankingSeasonEndedRewardServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public ParseRewardHelper ParseReward { get; set; }

		[Inject]
		public UIManager UIManager { get; set; }

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				return;
			}

			// The flag is cleared first, so OnPvPRewardsAvailableChanged fires before the popup
			// opens, and only if the flag was set.
			AccountDataModel.PvpRankingModel.SetRewardAvaible(false);
			var consolidatedRewards = ParseReward.ParseAndConsolidateRewards(Msg.obtainedProducts);
			var vo = new PvpRankingSeasonRewardPopupVO(consolidatedRewards, Msg.rankingELO, Msg.carryOverELO, Msg.rank, Msg.subDivisionID);

			UIManager.Show(UiElementNames.PVP_RANKING_SEASON_REWARD_POPUP, vo);
		}
	}
}
