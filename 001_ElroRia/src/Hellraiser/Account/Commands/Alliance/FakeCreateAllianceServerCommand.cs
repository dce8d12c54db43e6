using ElroRia.Hellraiser.Net.Generated.Alliance.CreateAlliance;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeCreateAllianceServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeCreateAllianceServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Every alliance can be founded offline.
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
			get { return Net.Generated.Commands.CreateAlliance; }
		}
	}
}
