/*
 * Applies the server's reply to a join request to the account's alliance model and then fires the
 * join success or failure callback. CreateRequest builds the outgoing message, and Execute handles
 * the reply. On OK, the basic alliance data is stored first, then the member list and chat
 * history, but only for full members. The status is stored last.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using JoinAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.JoinAlliance;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    /// <summary>
    /// Joins an open alliance or applies to a closed one. The reply carries the player's alliance
    /// state afterwards: as a member the alliance, the members and the chat are stored; as an
    /// applicant the status and the alliance applied to.
    /// </summary>
    internal class JoinAllianceServerCommand : ProtoNetCommand<JoinAlliance.Response>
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
                    if (Msg.myAlliance != null)
                    {
                        if (Msg.myAlliance.allianceInfo != null)
                        {
                            // Basic data and the player's role are stored for members and
                            // applicants alike, so an applicant still knows which alliance they
                            // applied to.
                            AccountDataModel.AllianceModel.SetBasicData(AllianceBasicDataVO.FromServer(Msg.myAlliance.allianceInfo), Msg.myAlliance.roleId);
                        }
                        // Members and chat are loaded only for full members. Any other status,
                        // such as an applicant, skips both lists and only updates the status
                        // below.
                        if (Msg.myAlliance.status == AllianceMemberStatus.member)
                        {
                            if (Msg.myAlliance.allianceMembers != null)
                            {
                                AccountDataModel.AllianceModel.UpdateMemberList(AllianceMemberVO.FromServer(Msg.myAlliance.allianceMembers.allianceMembers));
                            }
                            if (Msg.allianceChatMessages != null)
                            {
                                AccountDataModel.AllianceModel.ChatModel.ParseAndStoreMessagesAndNotifications(Msg.allianceChatMessages.entries, Msg.allianceChatMessages.notifications);
                            }
                        }
                        AccountDataModel.AllianceModel.UpdateStatus(Msg.myAlliance.status);
                    }
                    // Success is dispatched even when the reply carried no myAlliance, in which
                    // case the model is left untouched.
                    AccountCallbacks.OnJoinAllianceSuccessCallback.Dispatch();
                    break;
                // Every error code other than OK is passed unchanged to the failure callback.
                default:
                    AccountCallbacks.OnJoinAllianceFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// The server is told whether the player found the alliance through the search list.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(UUID pAllianceId, EAllianceInfoClickSource pClickSource)
        {
            // isFromSearchList is true only for the SearchAllianceList click source. Every other
            // source sends false.
            JoinAlliance.Request request = new JoinAlliance.Request
            {
                allianceId = pAllianceId.ToServer(),
                isFromSearchList = pClickSource == EAllianceInfoClickSource.SearchAllianceList
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.JoinAlliance, request);
        }
    }
}
