using System;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.InitialData;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeInitialDataSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// The player's starting data offline: the level and experience the client holds, and empty
	/// inventories, map, quests and offers, at the device's current time.
	/// </summary>
	public class FakeInitialDataCommand : AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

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
				adventureMode = new Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeData(),
				activeQuests = new Net.Generated.Quests.GetActiveQuests.Response(),
				collectionMap = new Net.Generated.CollectionMap.CollectionMap.Response { error = ErrorCodes.OK, entries = new Net.Generated.CollectionMapCommon.CollectionMapEntries() },
				currentServerTimeInSeconds = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.InitialData; } }
	}
}
