/*
 * Asks for the member list of one alliance and handles the reply. CreateRequest sends the alliance
 * id in server form. Execute converts the nested member list into member value objects for the
 * success callback, or passes any non-OK error code to the failure callback.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using GetAllianceMembers = ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceMembers;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetAllianceMemberServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Passes on the member list of an alliance.
    /// </summary>
    internal class GetAllianceMemberServerCommand : ProtoNetCommand<GetAllianceMembers.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The list sits one level down, in the results object's own allianceMembers
                    // field; the whole list is converted in one FromServer call.
                    AccountCallbacks.OnGetAllianceMembersSuccessCallback.Dispatch(AllianceMemberVO.FromServer(Msg.allianceMembers.allianceMembers));
                    break;
                default:
                    AccountCallbacks.OnGetAllianceMembersFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// No paging or filter is sent, only the alliance id, so one reply holds whatever list the
        /// server returns for it.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(UUID pAllianceId)
        {
            GetAllianceMembers.Request request = new GetAllianceMembers.Request
            {
                allianceId = pAllianceId.ToServer()
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.GetAllianceMembers, request);
        }
    }
}
