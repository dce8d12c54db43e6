using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonRewardAvaliableNotification;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	public class PvPSeasonRewardAvailableNotificationServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// The server tells that a season reward waits; as in the initial data, only an OK reply sets
	/// the reward flag.
	/// </summary>
	internal class PvPSeasonRewardAvailableNotificationServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				return;
			}

			AccountDataModel.PvpRankingModel.SetRewardAvaible(true);
		}
	}
}
