using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceApplicationResolution;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	internal class FakeAllianceApplicationResolutionServerCommandServerSignal : ServerClientSignal
	{
	}

	internal class FakeAllianceApplicationResolutionServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Offline no application is pending, so the reply carries no alliance state.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceApplicationResolution; } }
	}
}
