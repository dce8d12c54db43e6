using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberLeft = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberLeft;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class MemberLeftAllianceServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Pushed when a player leaves or is removed from the alliance; the member is taken off the
    /// member list. When it is the player, the status becomes kicked.
    /// </summary>
    internal class MemberLeftAllianceServerCommand : ProtoNetCommand<AllianceMemberLeft.Response>
    {
        [Inject] public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            if (Msg.error != ErrorCodes.OK)
            {
                LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
                return;
            }

            var playerId = new UUID(Msg.playerId);
            AccountDataModel.AllianceModel.RemoveMember(playerId);
            if (playerId.Equals(AccountDataModel.ID))
            {
                AccountDataModel.AllianceModel.UpdateStatus(Net.Generated.AllianceCommon.AllianceMemberStatus.kicked);
            }
        }
    }
}
