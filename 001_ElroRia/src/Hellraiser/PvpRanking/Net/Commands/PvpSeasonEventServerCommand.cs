using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	public class PvpSeasonEventServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// A season event pushed by the server, handled as the one in the initial data: the season id
	/// is stored and the event is added to the offers.
	/// </summary>
	internal class PvpSeasonEventServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public SpecialOffersModel SpecialOffersModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
				return;
			}

			AccountDataModel.PvpRankingModel.SeasonId = Msg.eventId;
			SpecialOffersModel.AddOffer(Msg);
		}
	}
}
