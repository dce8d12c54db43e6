/*
 * Handles the alliance season rewards availability reply. On OK, Execute hands the whole response
 * to AllianceModel.SetAwaitingRewards, and CreateRequest builds the empty request under the same
 * command id.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceSeasonRewardsAvailable = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance {
	/// <summary>
	/// Adds no members, so only its type distinguishes it from other signals.
	/// </summary>
	public class GetAvailableSeasonRewardsServerSignal : ServerClientSignal
	{
		
	}

	internal class GetAvailableSeasonRewardsServerCommand : ProtoNetCommand<AllianceSeasonRewardsAvailable.Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }
		public override void Execute() {
			switch (Msg.error) {
				case ErrorCodes.OK:
					AccountDataModel.AllianceModel.SetAwaitingRewards(Msg);
					break;
				// Non-OK replies leave the model unchanged and dispatch no callback.
				default:
					break;
			}
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			AllianceSeasonRewardsAvailable.Request request = new AllianceSeasonRewardsAvailable.Request {};
			return new SendProtoNetMessageVO(Net.Generated.Commands.AllianceSeasonRewardsAvailable, request);
		}

		
	}
}
