/*
 * Handles a server push that a player joined the alliance by converting the pushed member and
 * adding it to the alliance model. An error reply is only logged.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberJoined = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberJoined;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class MemberJoinedAllianceServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Pushed when a player joins the alliance; the member is added to the member list.
    /// </summary>
    internal class MemberJoinedAllianceServerCommand : ProtoNetCommand<AllianceMemberJoined.Response>
    {
        [Inject] public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            // On any error code the message is logged with both its name and numeric value, and
            // the model is not changed.
            if (Msg.error != ErrorCodes.OK)
            {
                LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
                return;
            }

            // No callback is fired here. Only the model's AddMember is called with the converted
            // member.
            AccountDataModel.AllianceModel.AddMember(AllianceMemberVO.FromServer(Msg.member));
        }
    }
}
