/*
 * Processes the GetMyAllianceInfo reply. It stores the alliance's basic data, the role id and the
 * member list in AllianceModel, then notifies listeners with the converted members. CreateRequest
 * builds the request with no fields set that this reply answers.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using GetMyAllianceInfo = ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetMyAllianceInfoServerSignal : RockyCore.MessageHandling.Signals.ServerClientSignal
    {
        
    }
    
    internal class GetMyAllianceInfoServerCommand : ProtoNetCommand<GetMyAllianceInfo.Response>
    {
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The named local documents the boolean passed to
                    // AllianceBasicDataVO.FromServer; on this path it is always false.
                    bool isClientUnloaded = false;
                    AccountDataModel.AllianceModel.SetBasicData(AllianceBasicDataVO.FromServer(Msg.allianceInfo, isClientUnloaded), Msg.roleId);

                    List<AllianceMemberVO> allianceMembers = AllianceMemberVO.FromServer(Msg.allianceMembers.allianceMembers);
                    // The model is updated before the callback is dispatched, so listeners that
                    // read AllianceModel already see the new member list. The same list instance
                    // goes to both.
                    AccountDataModel.AllianceModel.UpdateMemberList(allianceMembers);
                    AccountCallbacks.OnGetAllianceMembersSuccessCallback.Dispatch(allianceMembers);
                    break;
                // ALLIANCE_SPECTATOR and NOT_IN_A_ALLIANCE fall through to default, so they reach
                // the failure callback exactly like any other error.
                case ErrorCodes.ALLIANCE_SPECTATOR:
                case ErrorCodes.NOT_IN_A_ALLIANCE:
                default:
                    AccountCallbacks.OnGetAllianceInfoFailureCallback.Dispatch(Msg.error);
                    break;
            }

        }
        
        public static ISendProtoNetMessageVO CreateRequest()
        {
            GetMyAllianceInfo.Request request = new GetMyAllianceInfo.Request
            {

            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.GetMyAllianceInfo, request);
        }
    }


}
