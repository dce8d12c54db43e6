using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;
using SpecialOfferResponse = ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer.Response;

namespace ElroRia.Hellraiser.SpecialOffers.Net
{
	public class SpecialOfferReceivedServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// A special offer pushed by the server, added to the running offers like the one in the initial
	/// data.
	/// </summary>
	internal class SpecialOfferReceivedServerCommand : ProtoNetCommand<SpecialOfferResponse>
	{
		[Inject]
		public SpecialOffersModel SpecialOffersModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.HR_SPECIAL_OFFER, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
				return;
			}

			SpecialOffersModel.AddOffer(Msg);
		}
	}
}
