/*
 * Sends the player's decision on an alliance application, and on OK adds any returned new member
 * to the alliance model before firing the success callback. Any error code other than OK goes to
 * the failure callback and leaves the member list as it was.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ResolveAllianceApplication = ElroRia.Hellraiser.Net.Generated.Alliance.ResolveAllianceApplication;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class ResolveAllianceApplicationServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Accepts or declines an application to the player's alliance. An accepted applicant comes
    /// back as the new member and joins the member list.
    /// </summary>
    internal class ResolveAllianceApplicationServerCommand : ProtoNetCommand<ResolveAllianceApplication.Response>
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
                    // With no newMember in the reply, the member list stays as it is and success
                    // is still dispatched.
                    if (Msg.newMember != null)
                    {
                        AccountDataModel.AllianceModel.AddMember(AllianceMemberVO.FromServer(Msg.newMember));
                    }
                    AccountCallbacks.OnResolveAllianceApplicationSuccessCallback.Dispatch();
                    break;
                default:
                    AccountCallbacks.OnResolveAllianceApplicationFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// pAccepted true accepts the applicant and false declines. pPlayerId names the applicant,
        /// not the sender.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(UUID pPlayerId, bool pAccepted)
        {
            ResolveAllianceApplication.Request request = new ResolveAllianceApplication.Request
            {
                playerId = pPlayerId.ToServer(),
                accepted = pAccepted
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.ResolveAllianceApplication, request);
        }
    }
}
