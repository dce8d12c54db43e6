using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberJoined;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	internal class FakeMemberJoinedAllianceServerSignal : ServerClientSignal
	{
	}

	internal class FakeMemberJoinedAllianceServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Offline no other player is in the alliance, so the reply names no member.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceMemberJoined; } }
	}
}
