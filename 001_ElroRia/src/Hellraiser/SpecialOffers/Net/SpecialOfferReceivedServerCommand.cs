using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.SpecialOffers.Net
{
	public class SpecialOfferReceivedServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// A special offer pushed by the server: it is added to the running offers.
	/// </summary>
	internal class SpecialOfferReceivedServerCommand : ProtoNetCommand<Response>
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
