/*
 * Sends a request to remove a member from the alliance and, on OK, removes that member locally
 * before firing the success callback. Any other error code goes to the failure callback with the
 * model unchanged.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using KickAllianceMember = ElroRia.Hellraiser.Net.Generated.Alliance.KickAllianceMember;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    /// <summary>
    /// An empty subclass with no members of its own, used as a distinct signal type for this server
    /// message.
    /// </summary>
    public class KickAllianceMemberServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// On Ok the kicked player, named by the request, is removed from the member list.
    /// </summary>
    internal class KickAllianceMemberServerCommand : ProtoNetCommand<KickAllianceMember.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The player id is read back from the request that this response answers, so
                    // the member removed locally is the one named when the request was sent. The
                    // response itself is not read for an id.
                    AccountDataModel.AllianceModel.RemoveMember(new UUID((Request as KickAllianceMember.Request).playerId));
                    AccountCallbacks.OnKickAllianceMemberSuccessCallback.Dispatch();
                    break;
                default:
                    AccountCallbacks.OnKickAllianceMemberFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// The UUID is converted to its server form with ToServer, and the result is later turned
        /// back into a UUID on OK.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(UUID pPlayerId)
        {
            KickAllianceMember.Request request = new KickAllianceMember.Request
            {
                playerId = pPlayerId.ToServer()
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.KickAllianceMember, request);
        }
    }
}
