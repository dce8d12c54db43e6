using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.SpecialOffers.Net
{
	public class PrimeDayServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// A Prime Day pushed by the server: it is added to the running offers, or updates the running one.
	/// </summary>
	internal class PrimeDayServerCommand : ProtoNetCommand<Response>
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
