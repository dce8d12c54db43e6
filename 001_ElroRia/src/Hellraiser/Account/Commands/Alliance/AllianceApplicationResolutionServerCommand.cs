/*
 * Applies a pushed verdict on the player's own alliance application to the account's alliance
 * model. Execute first drops any reply with a non-OK error, logging it by name and number.
 * Otherwise it either stores the alliance data, role and member status, or resets the status to
 * none.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.Generated;
using AllianceApplicationResolution = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceApplicationResolution;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class AllianceApplicationResolutionServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Pushed when the player's application is resolved: when accepted the player becomes a member
    /// of the sent alliance with the sent role, otherwise the application is dropped.
    /// </summary>
    internal class AllianceApplicationResolutionServerCommand : ProtoNetCommand<AllianceApplicationResolution.Response>
    {
        [Inject] public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            // On error nothing in the model changes, so a failed verdict leaves the application
            // state as it was.
            if (Msg.error != ErrorCodes.OK)
            {
                LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
                return;
            }

            if (Msg.accepted)
            {
                // Data and role are stored before the status flips to member, so the model already
                // holds the alliance once it reads as a member.
                AccountDataModel.AllianceModel.SetBasicData(AllianceBasicDataVO.FromServer(Msg.allianceInfo), Msg.roleId);
                AccountDataModel.AllianceModel.UpdateStatus(AllianceMemberStatus.member);
            }
            else
            {
                AccountDataModel.AllianceModel.UpdateStatus(AllianceMemberStatus.none);
            }
        }
    }
}
