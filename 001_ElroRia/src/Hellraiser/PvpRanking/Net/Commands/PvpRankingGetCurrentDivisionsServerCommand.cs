/*
 * Handles the server's list of sub-division definitions and builds its request. On error it
 * reports the code through PvpRankDivisionValuesUpdateFail and leaves DivisionBalancingModel
 * untouched. On success it writes each definition's required ELO as that sub-division's minimum,
 * then signals PvpRankDivisionValuesUpdateSuccess.
 */
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.Net.Generated.Pvp.GetCurrentDivisions;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	internal class PvpRankingGetCurrentDivisionsServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public DivisionBalancingModel DivisionBalancingModel { get; set; }

		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				PvPCallbacks.PvpRankDivisionValuesUpdateFail.Dispatch(Msg.error);
				return;
			}

			for (int i = 0; i < Msg.subDivisionsDefinitions.Count; i++)
			{
				SubDivisionDefinition def = Msg.subDivisionsDefinitions[i];
				DivisionBalancingModel.UpdateMinElo(def.subDivisionID, def.requiredELO);
			}

			// Sent after the updates, including when the list was empty and nothing changed.
			PvPCallbacks.PvpRankDivisionValuesUpdateSuccess.Dispatch();
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			Request request = new Request();
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetCurrentDivisions, request);
		}
	}
}
