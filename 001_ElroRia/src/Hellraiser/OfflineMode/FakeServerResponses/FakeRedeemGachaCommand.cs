using System.Collections.Generic;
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
	/// Redeems the ticket for one of the heroes its loot gacha holds, at level 1. A ticket whose
	/// gacha holds no hero is refused. Nothing is charged offline.
	/// </summary>
	public class FakeRedeemGachaCommand : AFakeServerResponseCommand<Request, Response>
	{
		private static int lastHeroId;

		[Inject]
		public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			List<int> actorIds = LootGatchaBalancingModel.GetActorIDs(RequestData.itemId);
			if (actorIds == null || actorIds.Count == 0)
			{
				return new Response { error = ErrorCodes.INVALID_ITEM_ID };
			}

			lastHeroId++;
			return new Response
			{
				error = ErrorCodes.OK,
				hero = new Hero
				{
					id = new HeroId { id = lastHeroId },
					definitionId = actorIds[UnityEngine.Random.Range(0, actorIds.Count)],
					level = 1,
				}
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.RedeemGachaTickets; } }
	}
}
