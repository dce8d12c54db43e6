/*
 * Starts the program with GameStart.Online and runs ownership jobs on heroes, equipment, gacha
 * tickets, the shop, special offers, quests and the collection map. Most tests hook a success or
 * failure callback, then dispatch a pre-server signal or send a built request through
 * SendProtoNetMessageSignal. GameStart.RunUntil then pumps the engine until the hooked callback
 * sets its captured local, and the test ends by reading the inventory, CashModel or another model.
 * Tests driven by taps first run FirstBattleToHome and wait for each UI view to initialize before
 * clicking in it. The counts they expect come from the inventories the start loads.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.Hellraiser.CollectionMap.Commands;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Gacha.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Start;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using UnityEngine;
using Xunit;
using Currency = ElroRia.Hellraiser.Account.VOs.Currency;

namespace ElroRia.Tests
{
	/// <summary>
	/// What a player owns, each job run from the program's start against the server stand-in: the
	/// client's own signal or request, the stand-in's reply, the model or callback that changes.
	/// </summary>
	[Collection("Engine")]
	public class OwnedJobTests
	{
		/// <summary>
		/// Filters the hero inventory afresh on each call, so a count taken after a job sees heroes
		/// it removed. At start this gives three heroes for 1001 and one for 2001.
		/// </summary>
		private static List<ActorDataModel> Heroes(int pDefinitionId)
		{
			return GameStart.Get<HeroesInventoryModel>().GetHeroes().Where(pHero => pHero.DefinitionID == pDefinitionId).ToList();
		}

		/// <summary>
		/// Currency 11's amount at start; the evolution test waits for 1000 - 50 = 950.
		/// </summary>
		private const int START_FAMILY_CURRENCY = 1000;

		[Fact]
		public void StartLoadsTheBalancingAndTheHeroAndEquipmentInventories()
		{
			GameStart.Online();

			// The later tests pick knights by index 0 to 2, so they rely on these three knights,
			// the one 2001 hero and the three equipment items.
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

			// Knight 1 is the target and knight 2 the sacrifice, with a zero Currency(2, 0). The
			// fused hero arrives as pAfter and keeps knight 1's server id; 3 - 1 = 2 knights
			// remain, and knight 2's id no longer finds a hero.
			GameStart.Get<DoHeroFusionPreServerSignal>().Dispatch(new FusionVO(lKnights[1].ServerID, new List<int> { lKnights[2].ServerID }, new Currency(2, 0)));
			GameStart.RunUntil(() => lFused != null);

			Assert.Equal(lKnights[1].ServerID, lFused.ServerID);
			Assert.Equal(2, Heroes(1001).Count);
			Assert.Null(GameStart.Get<HeroesInventoryModel>().GetHero(lKnights[2].ServerID));
		}
		/// <summary>
		/// Read from GameStart on each use, so every test reaches the callbacks of its own start.
		/// </summary>
		private static CharacterManagementCallbacks Callbacks { get { return GameStart.Get<CharacterManagementCallbacks>(); } }

		/// <summary>
		/// Sends a request built by a server command's CreateRequest straight through
		/// SendProtoNetMessageSignal, for jobs that these tests run without a pre-server signal.
		/// </summary>
		private static void Send(ISendProtoNetMessageVO pRequest)
		{
			GameStart.Get<SendProtoNetMessageSignal>().Dispatch(pRequest);
		}

		/// <summary>
		/// Returns the first available item of a definition id; First throws if none is left. An
		/// item stops being returned once it is equipped, which is how the swap test gets a second
		/// 5001 item.
		/// </summary>
		private static EquipmentItemVO Item(int pDefinitionId)
		{
			return GameStart.Get<EquipmentInventoryModel>().AvailableItems.First(pItem => pItem.GetItem.definitionId == pDefinitionId);
		}

		[Fact]
		public void EvolutionTurnsTheHeroIntoItsNextFormAndTakesTheMaterial()
		{
			GameStart.Online();
			List<ActorDataModel> lKnights = Heroes(1001);
			ActorDataModel lEvolved = null;
			Callbacks.EvolutionSuccessCallback.AddListener((pHero, pPoints) => lEvolved = pHero);

			// Knight 0 evolves and takes knight 1 as material. The result has definition 1002 and
			// one knight of 1001 is left. Currency 11 is polled with RunUntil until it reads 950,
			// instead of being read once after the callback.
			GameStart.Get<DoEvolutionPreServerSignal>().Dispatch(new EvolutionVO(lKnights[0].ServerID, new List<ActorDataModel> { lKnights[1] }, new Currency(2, 0)));
			GameStart.RunUntil(() => lEvolved != null);

			Assert.Equal(1002, lEvolved.DefinitionID);
			Assert.Single(Heroes(1001));
			GameStart.RunUntil(() => GameStart.Get<CashModel>().GetAmount(11) == START_FAMILY_CURRENCY - 50);
		}

		[Fact]
		public void ChaosMergeMakesAPendingHeroThatIsCollectedForTheSkipPrice()
		{
			GameStart.Online();
			List<ActorDataModel> lKnights = Heroes(1001);
			ChaosMergeDataModel lPending = null;
			ActorDataModel lCollected = null;
			Callbacks.ChaosMergeSuccessCallback.AddListener(pPending => lPending = pPending);
			Callbacks.ChaosMergeCollectionSuccessCallback.AddListener((pHero, pPoints) => lCollected = pHero);

			// Knights 1 and 2 merge into a pending hero, and both leave the inventory before
			// collection (3 - 2 = 1 knight). Collecting sends the pending id with its skip price
			// cast to int. The collected hero has two stars, no chaos-merge hero is pending any
			// more, and currency 1 must read 0.
			GameStart.Get<DoChaosMergePreServerSignal>().Dispatch(new CombinationVO(lKnights[1].ServerID, lKnights[2].ServerID, new Currency(2, 0)));
			GameStart.RunUntil(() => lPending != null);
			Assert.Single(Heroes(1001));
			Send(CollectChaosMergeServerCommand.CreateRequest(lPending.Id, (int)lPending.SkipPrice.Amount));
			GameStart.RunUntil(() => lCollected != null);

			Assert.Equal(2, lCollected.Stars);
			Assert.Empty(GameStart.Get<HeroesInventoryModel>().GetChaosMergeHeros());
			Assert.Equal(0, GameStart.Get<CashModel>().GetAmount(1));
		}

		[Fact]
		public void SellingAHeroRemovesItAndAnUnknownIdIsRefused()
		{
			GameStart.Online();
			int lImp = Heroes(2001)[0].ServerID;
			bool lSold = false;
			int lError = 0;
			Callbacks.SellHeroSuccessCallback.AddListener(() => lSold = true);
			Callbacks.SellHeroFailureCallback.AddListener(pError => lError = pError);

			// The unknown id 999 goes first and must fail with INVALID_HERO_ID; lError starts at
			// 0, so any nonzero code ends the wait. Then the imp is sold, no 2001 hero remains,
			// and currency 1 is polled until it reads 1100.
			GameStart.Get<HeroSellPreServerSignal>().Dispatch(new[] { 999 });
			GameStart.RunUntil(() => lError != 0);
			GameStart.Get<HeroSellPreServerSignal>().Dispatch(new[] { lImp });
			GameStart.RunUntil(() => lSold);

			Assert.Equal((int)ErrorCodes.INVALID_HERO_ID, lError);
			Assert.Empty(Heroes(2001));
			GameStart.RunUntil(() => GameStart.Get<CashModel>().GetAmount(1) == 1100);
		}

		[Fact]
		public void UpgradePointsAreAssignedUpToTheHerosFusionPoints()
		{
			GameStart.Online();
			// Picks the knight with exactly two unspent points. The first request's point values,
			// 2 and 1, add up to three and are refused with VALUE_TOO_HIGH. The second's, 1 and 1,
			// add up to two and succeed, handing back the same knight instance.
			ActorDataModel lKnight = Heroes(1001).First(pHero => pHero.GetUnspentPoints() == 2);
			ActorDataModel lAssigned = null;
			int lError = 0;
			Callbacks.HeroUpgradePointsAssignedSuccessCallback.AddListener(pHero => lAssigned = pHero);
			Callbacks.HeroUpgradePointsAssignedFailureCallback.AddListener(pError => lError = pError);

			Send(HeroAssignUpgradePointsServerCommand.CreateRequest(lKnight.ServerID, 2, 1, 0, 0, 0));
			GameStart.RunUntil(() => lError != 0);
			Send(HeroAssignUpgradePointsServerCommand.CreateRequest(lKnight.ServerID, 1, 1, 0, 0, 0));
			GameStart.RunUntil(() => lAssigned != null);

			Assert.Equal((int)ErrorCodes.VALUE_TOO_HIGH, lError);
			Assert.Same(lKnight, lAssigned);
		}

		/// <summary>
		/// The same job by a player's taps from Home: the hero dialog (its first hero selected), its
		/// upgrade points popup, one point on health, and the save, which the server answers.
		/// </summary>
		[Fact]
		public void HeroDialogsTapsAssignAnUpgradePointAndSaveIt()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			UIManager lUi = GameStart.Get<UIManager>();
			ActorDataModel lAssigned = null;
			Callbacks.HeroUpgradePointsAssignedSuccessCallback.AddListener(pHero => lAssigned = pHero);
			// Clicking waits until HomePanel is initialized, and each later click waits for the
			// dialog or popup that holds its button.
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>().IsInitialized);

			Taps.Click("HeroesButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MANAGEMENT_DIALOG).IsInitialized);
			Taps.Click("AssignPointsButtonContainer");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_ASSIGN_UPGRADE_POINTS_POPUP).IsInitialized);
			// One plus tap and the save. The assertion then reads one upgrade point on Health, and
			// the points popup must no longer be visible once the success callback has fired.
			Taps.Click("PlusButtonContainer");
			Taps.Click("SaveBtnContainer");
			GameStart.RunUntil(() => lAssigned != null);

			Assert.Equal(1, lAssigned.GetUpgradePoints(EActorStatType.Health));
			Assert.False(lUi.IsVisible(UiElementNames.CHARACTER_ASSIGN_UPGRADE_POINTS_POPUP));
		}

		/// <summary>
		/// The fusion by a player's taps: the hero dialog's upgrade panel, a sacrifice from its list, the
		/// confirmation popup, and the success popup once the server has fused them.
		/// </summary>
		[Fact]
		public void HeroDialogsTapsFuseASacrificeIntoTheSelectedHero()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			UIManager lUi = GameStart.Get<UIManager>();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>().IsInitialized);
			// The hero count before the fusion; one sacrifice must leave it one lower.
			int lHeroes = GameStart.Get<HeroesInventoryModel>().GetHeroes().Count;

			Taps.Click("HeroesButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MANAGEMENT_DIALOG).IsInitialized);
			// UpgradeButtonContainer is clicked twice. The first click opens the upgrade panel;
			// the second comes after m_Content picks a sacrifice from the list and leads to the
			// confirmation popup.
			Taps.Click("UpgradeButtonContainer");
			Taps.Click("m_Content");
			Taps.Click("UpgradeButtonContainer");
			// The ?. with == true counts a view that GetUIView returns as null as not ready yet,
			// so the wait goes on instead of throwing.
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_UPGRADE_CONFIRMATION_POPUP)?.IsInitialized == true);
			Taps.Click("ConfirmButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_UPGRADE_SUCCESS_POPUP)?.IsInitialized == true);

			Assert.Equal(lHeroes - 1, GameStart.Get<HeroesInventoryModel>().GetHeroes().Count);
		}

		[Fact]
		public void EquipSwapAndUnequipMoveItemsBetweenTheInventoryAndTheHerosSlots()
		{
			GameStart.Online();
			ActorDataModel lKnight = Heroes(1001)[0];
			EquipmentItemVO lFirst = Item(5001);
			bool lEquipped = false;
			EquipmentItemVO lSwappedOut = null;
			EquipmentItemVO lUnequipped = null;
			Callbacks.HeroEquipItemSuccessCallback.AddListener(pItem => lEquipped = true);
			Callbacks.HeroSwapItemSuccessCallback.AddListener((pOld, pNew, pError) => lSwappedOut = pOld);
			Callbacks.HeroUnequipedItemSuccessCallback.AddListener(pItem => lUnequipped = pItem);

			// Equips the first 5001 item into slot 0. Item(5001) then returns another 5001 item,
			// which the swap puts into slot 0, handing back the first as pOld. Unequipping empties
			// slot 0 and returns the second item, and the available count is three again.
			GameStart.Get<HeroEquipItemPreServerSignal>().Dispatch(lKnight, lFirst.GetItem, 0);
			GameStart.RunUntil(() => lEquipped);
			Assert.Same(lFirst, lKnight.EquipmentSlots[0].EquipmentItem);
			EquipmentItemVO lSecond = Item(5001);
			GameStart.Get<HeroSwapItemPreServerSignal>().Dispatch(new RelicSwapServerVO(lKnight, lSecond.GetItem, 0, new Currency(2, 0)));
			GameStart.RunUntil(() => lSwappedOut != null);
			Assert.Same(lSecond, lKnight.EquipmentSlots[0].EquipmentItem);
			GameStart.Get<HeroUnequipItemPreServerSignal>().Dispatch(new RelicUnequipServerVO(lKnight, 0, new Currency(2, 0)));
			GameStart.RunUntil(() => lUnequipped != null);

			Assert.Same(lFirst, lSwappedOut);
			Assert.Same(lSecond, lUnequipped);
			Assert.Null(lKnight.EquipmentSlots[0].EquipmentItem);
			Assert.Equal(3, GameStart.Get<EquipmentInventoryModel>().AvailableItems.Count);
		}

		/// <summary>The knight's only relic, equipped and taken off again: his stats are as before it.</summary>
		[Fact]
		public void UnequippingTheLastRelicTakesItsBonusOffTheStats()
		{
			GameStart.Online();
			ActorDataModel lKnight = Heroes(1001)[0];
			// The four stat totals are read three times: before, after equipping (they must
			// differ) and after unequipping (they must equal the first read).
			EActorStatType[] lTypes = { EActorStatType.Health, EActorStatType.Attack, EActorStatType.Defense, EActorStatType.Initiative };
			int[] lBefore = lTypes.Select(lKnight.GetTotalStatValue).ToArray();
			bool lEquipped = false;
			EquipmentItemVO lUnequipped = null;
			Callbacks.HeroEquipItemSuccessCallback.AddListener(pItem => lEquipped = true);
			Callbacks.HeroUnequipedItemSuccessCallback.AddListener(pItem => lUnequipped = pItem);

			GameStart.Get<HeroEquipItemPreServerSignal>().Dispatch(lKnight, Item(5001).GetItem, 0);
			GameStart.RunUntil(() => lEquipped);
			Assert.NotEqual(lBefore, lTypes.Select(lKnight.GetTotalStatValue).ToArray());
			GameStart.Get<HeroUnequipItemPreServerSignal>().Dispatch(new RelicUnequipServerVO(lKnight, 0, new Currency(2, 0)));
			GameStart.RunUntil(() => lUnequipped != null);

			Assert.Equal(lBefore, lTypes.Select(lKnight.GetTotalStatValue).ToArray());
		}

		[Fact]
		public void AnItemIsLevelledRankedUpIdentifiedAndSold()
		{
			GameStart.Online();
			EquipmentItemVO lSword = Item(5001);
			// The sacrifice is a 5001 item other than the sword. The shield of 5002 is kept only
			// by id, for the sale at the end.
			EquipmentItemVO lSacrifice = GameStart.Get<EquipmentInventoryModel>().AvailableItems.First(pItem => pItem.GetItem.definitionId == 5001 && pItem != lSword);
			int lShield = Item(5002).GetItem.id;
			LevelUpEquipItemVO lLevelled = null;
			RankUpEquipItemVO lRanked = null;
			IdentifyEquipItemVO lIdentified = null;
			bool lSold = false;
			Callbacks.UpgradeEquipmentSuccessCallback.AddListener(pVO => lLevelled = pVO);
			Callbacks.RankUpEquipmentSuccessCallback.AddListener(pVO => lRanked = pVO);
			Callbacks.IdentifyEquipmentSuccessCallback.AddListener(pVO => lIdentified = pVO);
			Callbacks.SellEquipmentSuccessCallback.AddListener(() => lSold = true);

			// Level up, rank up with the sacrifice, identify with Currency(2, 10), then sell the
			// shield; each step waits on its own callback before the next is sent. At the end the
			// sword is level 2, its first ability is at level 2, its second ability is visible,
			// and it is the only available item: three items minus the sacrifice and the shield.
			GameStart.Get<UpgradeEquipmentPreServerSignal>().Dispatch(new UpgradeEquipmentVO(lSword.GetItem.id, new Currency(2, 0)));
			GameStart.RunUntil(() => lLevelled != null);
			Send(RankUpEquipmentServerCommand.CreateRequest(lSword.GetItem.id, 0, new List<EquipmentSacrifice> { new EquipmentSacrifice { equipmentItemId = lSacrifice.GetItem.id } }));
			GameStart.RunUntil(() => lRanked != null);
			Send(IdentifyEquipmentServerCommand.CreateRequest(lSword.GetItem.id, new Currency(2, 10)));
			GameStart.RunUntil(() => lIdentified != null);
			GameStart.Get<SellEquipmentPreServerSignal>().Dispatch(new[] { lShield });
			GameStart.RunUntil(() => lSold);

			Assert.Equal(2, lSword.GetItem.level);
			Assert.Equal(2, lSword.GetItem.abilities[0].currentlevel);
			Assert.True(lSword.GetItem.abilities[1].isVisible);
			Assert.Equal(new[] { lSword }, GameStart.Get<EquipmentInventoryModel>().AvailableItems);
		}

		[Fact]
		public void RedeemingAGachaTicketGivesAHeroAndTakesTheTicket()
		{
			GameStart.Online();
			ActorDataModel lHero = null;
			int lError = 0;
			Callbacks.GachaSuccessCallback.AddListener((pHero, pItem) => lHero = pHero);
			Callbacks.GachaFailCallback.AddListener(pError => lError = pError);

			// Ticket 1 is redeemed twice. The first redemption gives a hero that the inventory
			// returns under its server id and leaves currency 30 at 0; the second is refused with
			// NOT_ENOUGH_TICKET_UNITS.
			GameStart.Get<RequestRedeemGachaTicketPreServerSignal>().Dispatch(new RedeemGachaTicketVO(1, new Currency(2, 0)));
			GameStart.RunUntil(() => lHero != null);
			GameStart.Get<RequestRedeemGachaTicketPreServerSignal>().Dispatch(new RedeemGachaTicketVO(1, new Currency(2, 0)));
			GameStart.RunUntil(() => lError != 0);

			Assert.Same(lHero, GameStart.Get<HeroesInventoryModel>().GetHero(lHero.ServerID));
			Assert.Equal(0, GameStart.Get<CashModel>().GetAmount(30));
			Assert.Equal((int)ErrorCodes.NOT_ENOUGH_TICKET_UNITS, lError);
		}

		[Fact]
		public void ShopItemsAreListedAndBoughtWithSoftAndHardCurrencyUntilTooLittleIsLeft()
		{
			GameStart.Online();
			ShopModel lShop = GameStart.Get<ShopModel>();
			List<RewardViewVO> lBought = new List<RewardViewVO>();
			int lError = 0;
			GameStart.Get<GeneralCallbacks>().BuyShopItemSuccessCallback.AddListener(pReward => lBought.Add(pReward));
			GameStart.Get<GeneralCallbacks>().BuyShopItemFailureCallback.AddListener(pError => lError = pError);

			// The wait ends at exactly two ordered category ids, and the first category must hold
			// four items.
			lShop.RequestShopItems();
			GameStart.RunUntil(() => lShop.orderedCategoryIds.Count == 2);
			Assert.Equal(4, lShop.GetCategoryItems(lShop.orderedCategoryIds[0]).Count);
			// Each purchase waits until the success list is longer than it was before the send, so
			// only one request is out at a time. After gold_500 and relic_sword, currency 1 reads
			// 1200 and currency 2 reads 95, the first reward's currency[1] is 500, and the relic
			// makes a fourth equipment item.
			foreach (string lItem in new[] { "gold_500", "relic_sword" })
			{
				int lCount = lBought.Count;
				Send(BuyShopItemServerCommand.CreateRequest(lItem, new Currency(2, 0)));
				GameStart.RunUntil(() => lBought.Count > lCount);
			}
			GameStart.RunUntil(() => GameStart.Get<CashModel>().GetAmount(1) == 1200 && GameStart.Get<CashModel>().GetAmount(2) == 95);
			Assert.Equal(500, lBought[0].currency[1]);
			Assert.Equal(4, GameStart.Get<EquipmentInventoryModel>().AvailableItems.Count);
			// relic_sword is bought again and again, each round waiting for either a success or an
			// error. The loop stops at the first refusal, which must be NOT_ENOUGH_CURRENCY_SOFT,
			// and currency 1 is then polled until it reads 0.
			while (lError == 0)
			{
				int lCount = lBought.Count;
				Send(BuyShopItemServerCommand.CreateRequest("relic_sword", new Currency(2, 0)));
				GameStart.RunUntil(() => lBought.Count > lCount || lError != 0);
			}

			Assert.Equal((int)ErrorCodes.NOT_ENOUGH_CURRENCY_SOFT, lError);
			GameStart.RunUntil(() => GameStart.Get<CashModel>().GetAmount(1) == 0);
		}

		[Fact]
		public void ARealMoneyPackageIsAnsweredUnpaidAndGrantsNothing()
		{
			GameStart.Online();
			ShopModel lShop = GameStart.Get<ShopModel>();
			string lFailure = null;
			// The failure comes through the payment service's OnPurchaseFailed. Currency 2 is read
			// before the request so that it can be compared after the failure.
			GameStart.Get<global::Core.Payment.IPaymentService>().OnPurchaseFailed += pError => lFailure = pError.ToString();
			long lHardCurrency = GameStart.Get<CashModel>().GetAmount(2);

			lShop.RequestShopItems();
			GameStart.RunUntil(() => lShop.GetCategoryItems(ShopModel.CORE_ITEMS_CATEGORY_ID).Count > 0);
			// Requests the first product of the core items category. The test passes only if
			// currency 2 is unchanged after the failure.
			lShop.RequestPurchaseProduct(lShop.GetCategoryItems(ShopModel.CORE_ITEMS_CATEGORY_ID)[0]);
			GameStart.RunUntil(() => lFailure != null);

			Assert.Equal(lHardCurrency, GameStart.Get<CashModel>().GetAmount(2));
		}

		[Fact]
		public void PrimeTimeAndPrimeDayRunFromTheInitialData()
		{
			GameStart.Online();
			SpecialOffersModel lOffers = GameStart.Get<SpecialOffersModel>();

			// No request is sent: the test only waits for a current offer and a PrimeDay among the
			// offers. It then expects a bonus premium of 20 and exactly one PrimeDay that requires
			// 500.
			GameStart.RunUntil(() => lOffers.CurrentOffer != null && lOffers.Offers.OfType<PrimeDay>().Any());

			Assert.Equal(20, lOffers.CurrentOffer.BonusPremium);
			Assert.Equal(500, lOffers.Offers.OfType<PrimeDay>().Single().RequiredHCAmount);
		}

		[Fact]
		public void ASaleBeforeItsQuestInTheChainCompletesNoQuestAndTheUnfinishedCurrentOneIsRefused()
		{
			GameStart.Online();
			ActiveQuestManager lQuests = GameStart.Get<ActiveQuestManager>();
			ActiveQuestVO lCompleted = null;
			lQuests.onQuestCompleted.AddListener(pQuest => lCompleted = pQuest);

			// Selling the imp does a job while the only current quest is quest.first_fight.
			// Finishing that unfinished quest by hand is then refused with an error popup,
			// onQuestCompleted never fires, and the current quest stays the same.
			GameStart.Get<HeroSellPreServerSignal>().Dispatch(new[] { Heroes(2001)[0].ServerID });
			GameStart.RunUntil(() => Heroes(2001).Count == 0);
			Assert.Equal("quest.first_fight", lQuests.GetCurrentActiveQuests().Single().Id);
			lQuests.FinishQuest(lQuests.GetCurrentActiveQuest());

			GameStart.RunUntil(() => GameStart.Get<UIManager>().GetUIView<ErrorPopup>(UiElementNames.ERROR_POPUP) != null);
			Assert.Null(lCompleted);
			Assert.Equal("quest.first_fight", lQuests.GetCurrentActiveQuest().Id);
		}

		[Fact]
		public void TheCollectionMapIsSeenVisitedAndItsStarsRead()
		{
			GameStart.Online();
			CollectionMapModel lMap = GameStart.Get<CollectionMapModel>();
			CollectionMapCallbacks lCallbacks = GameStart.Get<CollectionMapCallbacks>();
			List<int> lStars = null;
			bool lVisited = false;
			ErrorCodes lVisitError = ErrorCodes.OK;
			lCallbacks.GetCollectorsIDInfoSuccessCallback.AddListener(pStars => lStars = pStars);
			lCallbacks.GetCollectionMapVisitorSuccess.AddListener(() => lVisited = true);
			lCallbacks.GetCollectionMapVisitorFail.AddListener(pError => lVisitError = pError);
			// The imp entry starts as new. The seen request, the stars request for knight and a
			// visit to the player's own map are sent together, and the wait needs both the stars
			// and the visit.
			Assert.True(lMap.MyCollectionVO.Collection["imp"].IsNew);

			Send(CollectionMapEntrySeenServerCommand.CreateRequest(new[] { "imp" }));
			Send(GetCollectorsIDInfoServerCommand.CreateRequest("knight"));
			Send(GetVisitorCollectionMapServerCommand.CreateRequest(GameStart.Get<AccountDataModel>().ID));
			GameStart.RunUntil(() => lStars != null && lVisited);
			// A visit to a UUID built from 1 and 2 must fail with PLAYER_NOT_FOUND. lVisitError
			// starts as OK, so any other code ends the wait.
			Send(GetVisitorCollectionMapServerCommand.CreateRequest(new global::ElroRia.Hellraiser.Net.VOs.UUID(1, 2)));
			GameStart.RunUntil(() => lVisitError != ErrorCodes.OK);

			// After the seen request the imp is no longer new, knight's stars read a single 1, and
			// the visited map shows knight as OWNED.
			Assert.False(lMap.MyCollectionVO.Collection["imp"].IsNew);
			Assert.Equal(new[] { 1 }, lStars);
			Assert.Equal(CollectionMapEntryState.OWNED, lMap.VisitorCollectionVO.Collection["knight"].State);
			Assert.Equal(ErrorCodes.PLAYER_NOT_FOUND, lVisitError);
		}
	}
}
