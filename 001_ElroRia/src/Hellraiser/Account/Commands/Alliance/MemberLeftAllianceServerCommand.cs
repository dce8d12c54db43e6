using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberLeft = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberLeft;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	public class MemberLeftAllianceServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Pushed by the server when a player leaves the player's alliance: the member is removed.
	/// </summary>
	internal class MemberLeftAllianceServerCommand : ProtoNetCommand<AllianceMemberLeft.Response>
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

			AccountDataModel.AllianceModel.RemoveMember(new UUID(Msg.playerId));
		}
	}
}
