using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeAdventureModeCombatSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Opens an adventure mode combat. The seed follows from the requested difficulty, world and
	/// stage, so a stage plays out alike each time it is started offline.
	/// </summary>
	public class FakeAdventureModeCombatCommand : FakeStartCombatCommand
	{
		protected override int CreateRandomSeed()
		{
			return (RequestData.difficulty * 1000 + RequestData.worldId) * 1000 + RequestData.stageId;
		}
	}
}
