using System;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Combat.StartAdventureModeCombat;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeCombatResponseSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Opens a combat for the requested stage: a new combat id and a random seed. The client builds
	/// the stage and the team from its own data.
	/// </summary>
	public class FakeStartCombatCommand : AFakeServerResponseCommand<Request, Response>
	{
		protected override Response CreateFakeResponse()
		{
			Guid combatId = Guid.NewGuid();
			byte[] idBytes = combatId.ToByteArray();

			return new Response
			{
				error = ErrorCodes.OK,
				combat = new CombatData
				{
					combatId = new UUID { mostSigBits = BitConverter.ToInt64(idBytes, 0), leastSigBits = BitConverter.ToInt64(idBytes, 8) },
					randomSeed = CreateRandomSeed(),
				}
			};
		}

		protected virtual int CreateRandomSeed()
		{
			return new Random().Next();
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.StartAdventureModeCombat; } }
	}
}
