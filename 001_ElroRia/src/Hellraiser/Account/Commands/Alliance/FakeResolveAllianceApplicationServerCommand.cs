using ElroRia.Hellraiser.Net.Generated.Alliance.ResolveAllianceApplication;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeResolveAllianceApplicationServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeResolveAllianceApplicationServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// An accepted applicant comes back as a new member with the lowest role; a refused one
		/// brings no member.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			Response response = new Response
			{
				error = Net.Generated.ErrorCodes.OK
			};
			if (RequestData.accepted)
			{
				response.newMember = new AllianceMember
				{
					playerId = RequestData.playerId,
					name = "New member",
					roleId = 0,
					isOnline = false
				};
			}
			return response;
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.ResolveAllianceApplication; }
		}
	}
}
