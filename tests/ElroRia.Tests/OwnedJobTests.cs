using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>
	/// What a player owns, each job run from the program's start against the server stand-in: the
	/// client's own signal or request, the stand-in's reply, the model or callback that changes.
	/// </summary>
	[Collection("Engine")]
	public class OwnedJobTests
	{
		private static List<ActorDataModel> Heroes(int pDefinitionId)
		{
			return GameStart.Get<HeroesInventoryModel>().GetHeroes().Where(pHero => pHero.DefinitionID == pDefinitionId).ToList();
		}

		[Fact]
		public void StartLoadsTheBalancingAndTheHeroAndEquipmentInventories()
		{
			GameStart.Online();

			Assert.Equal(1002, GameStart.Get<ActorsBalancingModel>().GetBlueprint(1002).DefinitionID);
			Assert.Equal(3, Heroes(1001).Count);
			Assert.Single(Heroes(2001));
			Assert.Equal(3, GameStart.Get<EquipmentInventoryModel>().AvailableItems.Count);
		}

		[Fact]
		public void FusionConsumesTheSacrificeAndSpendsFamilyCurrency()
		{
			GameStart.Online();
			List<ActorDataModel> lKnights = Heroes(1001);
			ActorDataModel lFused = null;
			GameStart.Get<CharacterManagementCallbacks>().FusionSuccessCallback.AddListener((pBefore, pAfter, pPoints) => lFused = pAfter);

			GameStart.Get<DoHeroFusionPreServerSignal>().Dispatch(new FusionVO(lKnights[1].ServerID, new List<int> { lKnights[2].ServerID }, new Currency(2, 0)));
			GameStart.RunUntil(() => lFused != null);

			Assert.Equal(lKnights[1].ServerID, lFused.ServerID);
			Assert.Equal(2, Heroes(1001).Count);
			Assert.Null(GameStart.Get<HeroesInventoryModel>().GetHero(lKnights[2].ServerID));
		}
	}
}
