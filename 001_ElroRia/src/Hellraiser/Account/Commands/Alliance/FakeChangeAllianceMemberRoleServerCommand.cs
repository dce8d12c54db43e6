using ElroRia.Hellraiser.Net.Generated.Alliance.ChangeAllianceMemberRole;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeChangeAllianceMemberRoleServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeChangeAllianceMemberRoleServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Every role change is allowed offline.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.ChangeAllianceMemberRole; }
		}
	}
}
