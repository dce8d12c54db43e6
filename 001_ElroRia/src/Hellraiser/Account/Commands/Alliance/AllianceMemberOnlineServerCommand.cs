/*
 * Relays a pushed online or offline change of one alliance member into the account's alliance
 * model; replies with a non-OK error are only logged, by name and numeric value.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberOnline = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberOnline;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class AllianceMemberOnlineServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Pushed when an alliance member comes online or goes offline; updates that member's flag.
    /// </summary>
    internal class AllianceMemberOnlineServerCommand : ProtoNetCommand<AllianceMemberOnline.Response>
    {
        [Inject] public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            if (Msg.error != ErrorCodes.OK)
            {
                LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
                return;
            }

            // The sent player id and flag go to the model as they are; finding the member by that
            // id is left to UpdateMemberOnlineStatus.
            AccountDataModel.AllianceModel.UpdateMemberOnlineStatus(Msg.playerId, Msg.isOnline);
        }
    }
}
