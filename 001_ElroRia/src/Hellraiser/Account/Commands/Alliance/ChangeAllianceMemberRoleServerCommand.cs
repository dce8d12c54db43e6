/*
 * Handles the reply to a member role change. On OK the server player id is turned into a UUID
 * value object, and that id updates the member's entry in the alliance model. When it is the
 * player's own id, it also updates the player's own role. One of the two callbacks then fires, the
 * failure one with the error code.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ChangeAllianceMemberRole = ElroRia.Hellraiser.Net.Generated.Alliance.ChangeAllianceMemberRole;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class ChangeAllianceMemberRoleServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// A role change: the named member gets the new role (the own role when it is the player)
    /// before the success callback.
    /// </summary>
    internal class ChangeAllianceMemberRoleServerCommand : ProtoNetCommand<ChangeAllianceMemberRole.Response>
    {
        [Inject] public AccountCallbacks AccountCallbacks { get; set; }

        [Inject] public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    var playerId = new UUID(Msg.playerId);
                    var member = AccountDataModel.AllianceModel.GetMember(playerId);
                    // The member may not be in the model's list; then only the own-role check and
                    // the success callback still run.
                    if (member != null)
                    {
                        member.RoleId = Msg.roleId;
                    }
                    // This is checked apart from the member lookup, so both updates can happen for
                    // the same id.
                    if (playerId.Equals(AccountDataModel.ID))
                    {
                        AccountDataModel.AllianceModel.UpdateRole(Msg.roleId);
                    }
                    AccountCallbacks.OnChangeAllianceMemberRoleSuccessCallback.Dispatch();
                    break;
                default:
                    AccountCallbacks.OnChangeAllianceMemberRoleFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }
    }
}
