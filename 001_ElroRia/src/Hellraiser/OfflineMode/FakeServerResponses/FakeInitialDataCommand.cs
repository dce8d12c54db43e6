using System;
using System.Linq;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.InitialData;
using ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeInitialDataSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// The player's starting data offline: the level and experience the client holds, empty
	/// inventories, quests and offers, and the starting adventure map, at the device's current time.
	/// </summary>
	public class FakeInitialDataCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Stages in each world of the starting map.
		/// </summary>
		private const int STAGES_PER_WORLD = 10;

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = ErrorCodes.OK,
				playerLevel = new Net.Generated.Account.PlayerLevel.Response { error = ErrorCodes.OK, level = (int)AccountDataModel.PlayerLevel, xp = AccountDataModel.XP },
				currencies = new Net.Generated.Account.GetCurrencies.Response { error = ErrorCodes.OK },
				energy = new Net.Generated.Energy.AdventureModeEnergy.Response { error = ErrorCodes.OK },
				heroesInventory = new Net.Generated.Account.HeroesInventory.HeroesInventoryData(),
				equipmentInventory = new Net.Generated.Inventory.EquipmentInventoryData(),
				adventureMode = CreateAdventureMap(),
				activeQuests = new Net.Generated.Quests.GetActiveQuests.Response(),
				collectionMap = new Net.Generated.CollectionMap.CollectionMap.Response { error = ErrorCodes.OK, entries = new Net.Generated.CollectionMapCommon.CollectionMapEntries() },
				currentServerTimeInSeconds = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
			};
		}

		/// <summary>
		/// One world per difficulty, free to enter, each stage fought against the balancing's
		/// one-star actors, the last a boss, nothing won yet.
		/// </summary>
		private AdventureModeData CreateAdventureMap()
		{
			AdventureModeData adventureMode = new AdventureModeData();
			foreach (EAdventureMapDifficulty difficulty in Enum.GetValues(typeof(EAdventureMapDifficulty)))
			{
				AdventureModeWorld world = new AdventureModeWorld { id = 0 };
				for (int i = 0; i < STAGES_PER_WORLD; i++)
				{
					AdventureModeStage stage = new AdventureModeStage { id = i, isBoss = i == STAGES_PER_WORLD - 1 };
					stage.enemiesDefinitionId.AddRange(ActorsBalancingModel.GetAllActorVOs().Where(actor => actor.Stars == 1).Select(actor => actor.DefinitionID));
					world.stages.Add(stage);
				}
				AdventureModeDifficulty adventureModeDifficulty = new AdventureModeDifficulty { id = (int)difficulty };
				adventureModeDifficulty.worlds.Add(world);
				adventureMode.difficulties.Add(adventureModeDifficulty);
			}
			return adventureMode;
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.InitialData; } }
	}
}
