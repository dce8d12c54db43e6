/*
 * Builds an offline alliance season event push with no error.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	internal class FakeAllianceSeasonEventServerSignal : ServerClientSignal
	{
	}

	internal class FakeAllianceSeasonEventServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// A season of one week that has just begun.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			// Duration and remaining time are both 7 * 24 * 60 * 60 = 604800, so none of the week
			// has passed yet; eventId is fixed at 1.
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK,
				eventId = 1,
				duration = 7 * 24 * 60 * 60,
				remainingTime = 7 * 24 * 60 * 60
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceSeasonEvent; } }
	}
}
