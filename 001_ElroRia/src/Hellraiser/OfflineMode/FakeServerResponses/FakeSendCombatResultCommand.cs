using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Combat.EndCombat;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeSendCombatResultSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Accepts the client's combat result as sent. Offline there is no loot: the reward list is
	/// empty.
	/// </summary>
	public class FakeSendCombatResultCommand : AFakeServerResponseCommand<Request, Response>
	{
		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = ErrorCodes.OK,
				obtainedProducts = new ObtainedProducts(),
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.EndCombat; } }
	}
}
