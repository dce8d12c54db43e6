using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Gacha.RedeemGachaTickets;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeRedeemGachaSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Redeems the ticket for one of the heroes its loot gacha holds, at level 1 and with an id that
	/// the client's heroes don't use; a gacha that holds no hero (the shipped one gives gold) gives
	/// one of the balancing's actors. Nothing is charged offline.
	/// </summary>
	public class FakeRedeemGachaCommand : AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		[Inject]
		public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			List<int> actorIds = LootGatchaBalancingModel.GetActorIDs(RequestData.itemId);
			if (actorIds.Count == 0)
			{
				actorIds = ActorsBalancingModel.GetAllActorVOs().Select(actor => actor.DefinitionID).ToList();
			}

			return new Response
			{
				error = ErrorCodes.OK,
				hero = new Hero
				{
					id = new HeroId { id = HeroesInventoryModel.GetHeroes().Select(hero => hero.ServerID).DefaultIfEmpty().Max() + 1 },
					definitionId = actorIds[UnityEngine.Random.Range(0, actorIds.Count)],
					level = 1,
				}
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.RedeemGachaTickets; } }
	}
}
