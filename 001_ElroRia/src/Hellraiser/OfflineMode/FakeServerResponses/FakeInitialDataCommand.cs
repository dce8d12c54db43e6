using System;
using System.Linq;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.InitialData;
using ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeInitialDataSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// The player's starting data offline: the level and experience the client holds, the
	/// balancing's actors (each collection's top stars) as heroes, the first two in the first
	/// formation, no items, quests or offers, and the starting adventure map, at the device's
	/// current time.
	/// </summary>
	public class FakeInitialDataCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Stages in each world of the starting map; every fourth is a boss (3, 7 and 11, whose
		/// portraits the map's world node shows).
		/// </summary>
		private const int STAGES_PER_WORLD = 12;

		private const int WORLDS_PER_DIFFICULTY = 3;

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
				heroesInventory = CreateHeroesInventory(),
				equipmentInventory = new Net.Generated.Inventory.EquipmentInventoryData(),
				adventureMode = CreateAdventureMap(),
				activeQuests = new Net.Generated.Quests.GetActiveQuests.Response(),
				collectionMap = new Net.Generated.CollectionMap.CollectionMap.Response { error = ErrorCodes.OK, entries = new Net.Generated.CollectionMapCommon.CollectionMapEntries() },
				currentServerTimeInSeconds = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
			};
		}

		private Net.Generated.Account.HeroesInventory.HeroesInventoryData CreateHeroesInventory()
		{
			Net.Generated.Account.HeroesInventory.HeroesInventoryData heroesInventory = new Net.Generated.Account.HeroesInventory.HeroesInventoryData { formation1 = new HeroFormation() };
			heroesInventory.heroes.AddRange(ActorsBalancingModel.GetAllActorVOs().Select((actor, i) => new Hero { id = new HeroId { id = i + 1 }, definitionId = actor.DefinitionID, level = 1 }));
			heroesInventory.formation1.hero1 = heroesInventory.heroes.ElementAtOrDefault(0);
			heroesInventory.formation1.hero2 = heroesInventory.heroes.ElementAtOrDefault(1);
			return heroesInventory;
		}

		/// <summary>
		/// Three worlds per difficulty (the map's three nodes), each opening once the player owns
		/// as many stars as the worlds before it have stages, each stage fought against the
		/// balancing's one-star actors with a star for each of its three challenges, every fourth a
		/// boss, nothing won yet.
		/// </summary>
		private AdventureModeData CreateAdventureMap()
		{
			AdventureModeData adventureMode = new AdventureModeData();
			ActorDataModel[] enemies = ActorsBalancingModel.GetAllActorVOs().Where(actor => actor.Stars == 1).ToArray();
			foreach (EAdventureMapDifficulty difficulty in Enum.GetValues(typeof(EAdventureMapDifficulty)))
			{
				AdventureModeDifficulty adventureModeDifficulty = new AdventureModeDifficulty { id = (int)difficulty };
				for (int w = 0; w < WORLDS_PER_DIFFICULTY; w++)
				{
					AdventureModeWorld world = new AdventureModeWorld { id = w, starsToUnlock = w * STAGES_PER_WORLD };
					for (int i = 0; i < STAGES_PER_WORLD; i++)
					{
						AdventureModeStage stage = new AdventureModeStage { id = i, isBoss = i % 4 == 3, firstTimeRewards = new PotentialProducts() };
						stage.enemiesDefinitionId.AddRange(enemies.Select(actor => actor.DefinitionID));
						stage.challenges.Add(new AdventureModeChallenge { type = AdventureModeChallengeType.defeatAllEnemies, lmtKey = "challenge_defeat_all_enemies" });
						stage.challenges.Add(new AdventureModeChallenge { type = AdventureModeChallengeType.dontLoseMoreThanXHeroes, lmtKey = "challenge_dont_lose_heroes", amount = 1 });
						stage.challenges.Add(new AdventureModeChallenge { type = AdventureModeChallengeType.defeatStageFasterThanXTime, lmtKey = "challenge_defeat_stage_faster", time = 60 });
						world.stages.Add(stage);
						if (stage.isBoss)
						{
							world.bossesDefinitionIDs.Add(enemies[0].CollectorID);
						}
					}
					adventureModeDifficulty.worlds.Add(world);
				}
				adventureMode.difficulties.Add(adventureModeDifficulty);
			}
			return adventureMode;
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.InitialData; } }
	}
}
