/*
 * Requests the alliance ranking page and hands the reply to callbacks. Unlike the other alliance
 * replies here, the entries are passed on as raw server objects, with no value-object conversion.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using AllianceRankingPage = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceRankingPage;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetAllianceLeaderboardServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Turns the current-season alliance ranking reply into a success callback with the page data,
    /// or a failure callback carrying the error code.
    /// </summary>
    internal class GetAllianceLeaderboardServerCommand : ProtoNetCommand<AllianceRankingPage.Response>
    {
        [Inject] public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // Passes three things: the top entries, the count of top entries, and the
                    // player's scope entries. The scope entries may repeat an entry of the first
                    // list, as the offline reply does with its twentieth entry.
                    AccountCallbacks.AllianceLeaderboardSuccessCallback.Dispatch(Msg.entries, Msg.topEntryAmount, Msg.playerScopeEntries);
                    break;
                default:
                    AccountCallbacks.AllianceLeaderboardFailedCallback.Dispatch(Msg.error);
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            return new SendProtoNetMessageVO(Net.Generated.Commands.AllianceRankingPage, new AllianceRankingPage.Request());
        }
    }
}
