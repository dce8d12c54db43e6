using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	public class AllianceSeasonEventServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// An alliance season pushed by the server, handled as the one in the initial data: it is added
	/// to the offers.
	/// </summary>
	internal class AllianceSeasonEventServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public SpecialOffersModel SpecialOffersModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
				return;
			}

			SpecialOffersModel.AddOffer(Msg);
		}
	}
}
