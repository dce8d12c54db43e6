/*
 * Handles the server's previous-season alliance leaderboard reply and builds the matching request.
 * On OK, Execute forwards the entries, topEntryAmount and player-scope entries to the success
 * callback; every other error code goes to the failure callback. CreateRequest wraps an empty
 * request under the AllianceRankingPrevSeasonPage command id.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using AllianceRankingPrevSeasonPage = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceRankingPrevSeasonPage;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetAlliancePreviousSeasonLeaderboardServerSignal : ServerClientSignal
    {
    }

    internal class GetAlliancePreviousSeasonLeaderboardServerCommand : ProtoNetCommand<AllianceRankingPrevSeasonPage.Response>
    {
        [Inject] public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    AccountCallbacks.AlliancePreviousSeasonLeaderboardSuccessCallback.Dispatch(Msg.entries, Msg.topEntryAmount, Msg.playerScopeEntries);
                    break;
                default:
                    AccountCallbacks.AlliancePreviousSeasonLeaderboardFailedCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// The request is sent with no fields set, so the command id alone identifies it.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest()
        {
            return new SendProtoNetMessageVO(Net.Generated.Commands.AllianceRankingPrevSeasonPage, new AllianceRankingPrevSeasonPage.Request());
        }
    }
}
