/*
 * Reacts to a server notice that the player's sub-division changed, and ignores error replies
 * silently. When the notified id differs from the stored SubRankId, it stores the new id. Unless
 * that id is -1, it then shows the new-division popup with the server's required ELO and the
 * division's maximum ELO from DivisionBalancingModel.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.NewPvPDivisionNotification;
using ElroRia.Hellraiser.PvpRanking.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;
using ElroRia.Hellraiser.BalancingData.Models;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	internal class PvpRankingDivisionChangedServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public DivisionBalancingModel DivisionsModel { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				return;
			}

			PvpRankingModel pvpRankingModel = AccountDataModel.PvpRankingModel;
			if (Msg.newSubDivision.subDivisionID != pvpRankingModel.SubRankId)
			{
				// Compares the ids before SubRankId is overwritten: old 5 and new 3 give true. A
				// repeated notice with the same id shows nothing.
				bool previousWasBetter = Msg.newSubDivision.subDivisionID < pvpRankingModel.SubRankId;
				// Update Sub-Division ID
				int newSubDivision = Msg.newSubDivision.subDivisionID;
				// The id is stored even when it is -1; that value only skips the popup below.
				pvpRankingModel.SubRankId = newSubDivision;

				// Show Popup if the division has been set
				if (newSubDivision != -1)
				{
					var divisionMaxElo = DivisionsModel.GetMaxEloForDivisionId(Msg.newSubDivision.subDivisionID);
					var vo = new PvpRankingNewDivisionPopupVO(Msg.newSubDivision.subDivisionID, Msg.newSubDivision.requiredELO, divisionMaxElo, previousWasBetter);
					UiManager.Show(UiElementNames.PVP_RANKING_NEW_DIVISION_POPUP, vo);
				}
			}
		}
	}
}
