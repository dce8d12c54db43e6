using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using AllianceApplicationResolution = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceApplicationResolution;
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
	/// Pushed by the server when the player's application was resolved. The reply carries the
	/// player's alliance state afterwards: as a member the alliance and the members are stored;
	/// otherwise only the status.
	/// </summary>
	internal class AllianceApplicationResolutionServerCommand : ProtoNetCommand<AllianceApplicationResolution.Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.error + "(" + (int)Msg.error + ") occured!");
				return;
			}

			if (Msg.myAlliance != null)
			{
				if (Msg.myAlliance.status == AllianceMemberStatus.member)
				{
					AccountDataModel.AllianceModel.SetBasicData(AllianceBasicDataVO.FromServer(Msg.myAlliance.allianceInfo), Msg.myAlliance.roleId);
					if (Msg.myAlliance.allianceMembers != null)
					{
						AccountDataModel.AllianceModel.UpdateMemberList(AllianceMemberVO.FromServer(Msg.myAlliance.allianceMembers.allianceMembers));
					}
				}
				AccountDataModel.AllianceModel.UpdateStatus(Msg.myAlliance.status);
			}
		}
	}
}
