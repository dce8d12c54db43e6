/*
 * Builds an offline reply to leaving the alliance; it always carries OK, whatever the request
 * holds.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.LeaveAlliance;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeLeaveAllianceServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeLeaveAllianceServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		protected override Response CreateFakeResponse()
		{
			// Nothing from RequestData is read here.
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.LeaveAlliance; }
		}
	}
}
