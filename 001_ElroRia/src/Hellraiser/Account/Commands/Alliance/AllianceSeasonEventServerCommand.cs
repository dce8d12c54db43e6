using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;
using AllianceSeasonEvent = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class AllianceSeasonEventServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// An alliance season event pushed by the server, added to the offers like the one in the
    /// initial data.
    /// </summary>
    internal class AllianceSeasonEventServerCommand : ProtoNetCommand<AllianceSeasonEvent.Response>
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
