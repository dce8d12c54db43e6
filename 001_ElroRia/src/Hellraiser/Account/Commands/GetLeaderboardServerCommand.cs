/*
 * Asks the server for a leaderboard page and, on an OK reply, passes the regular entries, the
 * count of top entries and the entries around the player straight to LeaderboardUpdatedCallback
 * without storing them. An error reply is dropped silently, with no log and no callback.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using LeaderBoardPage = ElroRia.Hellraiser.Net.Generated.LeaderBoard.LeaderBoardPage;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands {
    /// <summary>
    /// Has no members of its own. It only gives this request its own signal type.
    /// </summary>
    public class GetLeaderboardServerSignal : ServerClientSignal {
        public GetLeaderboardServerSignal() { }
    }


    class GetLeaderboardServerCommand : ProtoNetCommand<LeaderBoardPage.Response> {

        #region Injections

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        #endregion

        public GetLeaderboardServerCommand() { }

        public override void Execute() {
            if (Msg.error != ErrorCodes.OK) {
                return;
            }

            GeneralCallbacks.LeaderboardUpdatedCallback.Dispatch(Msg.entries, Msg.topEntryAmount, Msg.playerScopeEntries);
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            var msgData = new LeaderBoardPage.Request();
            // The request is sent with no fields set.
            return new SendProtoNetMessageVO(Net.Generated.Commands.LeaderBoardPage, msgData);
        }
    }
}
