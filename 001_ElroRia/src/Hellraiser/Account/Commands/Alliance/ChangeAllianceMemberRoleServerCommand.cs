using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ChangeAllianceMemberRole = ElroRia.Hellraiser.Net.Generated.Alliance.ChangeAllianceMemberRole;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	public class ChangeAllianceMemberRoleServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// On Ok the member named by the request takes the requested role.
	/// </summary>
	internal class ChangeAllianceMemberRoleServerCommand : ProtoNetCommand<ChangeAllianceMemberRole.Response>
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
					ChangeAllianceMemberRole.Request request = Request as ChangeAllianceMemberRole.Request;
					AllianceMemberVO member = AccountDataModel.AllianceModel.GetMember(new UUID(request.playerId));
					if (member != null)
					{
						member.RoleId = request.roleId;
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
