/*
 * Builds an offline member list of ten alliance members, with no error.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceMembers;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	internal class FakeGetAllianceMemberServerSignal : ServerClientSignal
	{
	}

	internal class FakeGetAllianceMemberServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Ten members (the balancing's member role), the first one online.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			AllianceMemberResults members = new AllianceMemberResults();
			// Entry i gets id i + 1 and the name "Member i", so ids run 1 to 10; all share role 2
			// and only i = 0 is online. The other offline pushes refer back to these ids.
			for (int i = 0; i < 10; i++)
			{
				members.allianceMembers.Add(new AllianceMember
				{
					playerId = new Net.Generated.UUID { leastSigBits = i + 1 },
					name = "Member " + i,
					roleId = 2,
					isOnline = i == 0
				});
			}

			return new Response
			{
				error = Net.Generated.ErrorCodes.OK,
				allianceMembers = members
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.GetAllianceMembers; } }
	}
}
