using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;
using PrimeDayResponse = ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay.Response;

namespace ElroRia.Hellraiser.SpecialOffers.Net
{
	public class PrimeDayServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// A Prime Day pushed by the server: a new one is added to the running offers, a running one is
	/// updated with its progress and obtained products.
	/// </summary>
	internal class PrimeDayServerCommand : ProtoNetCommand<PrimeDayResponse>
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
