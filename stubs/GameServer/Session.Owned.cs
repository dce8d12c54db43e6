// Stand-in for the game server: the replies for what a player owns (heroes, equipment, gacha, shop, offers, rewards, quests, collection map), from the request and the account's
// state. Null for a command that this part does not answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.ShopCommon;
using ProtoBuf.Meta;
using AssignUpgradePoints = ElroRia.Hellraiser.Net.Generated.HeroManagement.AssignUpgradePoints;
using Cheat = ElroRia.Hellraiser.Net.Generated.Cheat.Cheat;
using CollectDoneHero = ElroRia.Hellraiser.Net.Generated.HeroManagement.CollectDoneHero;
using CollectionMap = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap;
using CollectionMapVisitor = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapVisitor;
using CollectorsIdInfo = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectorsIdInfo;
using Currency = ElroRia.Hellraiser.Net.Generated.Account.Currency;
using FinishQuest = ElroRia.Hellraiser.Net.Generated.Quests.FinishQuest;
using HeroCombination = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroCombination;
using HeroEquipItems = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEquipItems;
using HeroEvolution = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEvolution;
using HeroFusion = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroFusion;
using HeroSwapItem = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroSwapItem;
using HeroUnequipItem = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroUnequipItem;
using IdentifyEquipmentItem = ElroRia.Hellraiser.Net.Generated.Equipment.IdentifyEquipmentItem;
using InitialData = ElroRia.Hellraiser.Net.Generated.Account.InitialData;
using LevelUpEquipmentItem = ElroRia.Hellraiser.Net.Generated.Equipment.LevelUpEquipmentItem;
using PrimeDay = ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay;
using QuestStateChanged = ElroRia.Hellraiser.Net.Generated.Quests.QuestStateChanged;
using RankUpEquipmentItem = ElroRia.Hellraiser.Net.Generated.Equipment.RankUpEquipmentItem;
using RedeemGachaTickets = ElroRia.Hellraiser.Net.Generated.Gacha.RedeemGachaTickets;
using SellEquipmentItem = ElroRia.Hellraiser.Net.Generated.Equipment.SellEquipmentItem;
using SellHero = ElroRia.Hellraiser.Net.Generated.HeroManagement.SellHero;
using ShopBuyItem = ElroRia.Hellraiser.Net.Generated.Shop.ShopBuyItem;
using ShopItems = ElroRia.Hellraiser.Net.Generated.Shop.ShopItems;
using SpecialOffer = ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer;
using UpdateEntriesSeen = ElroRia.Hellraiser.Net.Generated.CollectionMap.UpdateEntriesSeen;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>Fusion progress a sacrifice gives per star; a full 100 is one fusion point.</summary>
		private const int FUSION_PROGRESS_PER_STAR = 10;
		private const int FUSION_COST_PER_STAR = 100;
		private const int EVOLUTION_COST_PER_STAR = 50;
		private const int COMBINATION_COST_PER_STAR = 1000;
		private const int SELLING_PRICE_PER_LEVEL = 10;
		private const int RELIC_REMOVE_COST_PER_STAR = 50;
		private const int RELIC_SELLING_PRICE_PER_STAR = 50;
		private const int RELIC_IDENTIFY_COST_PER_STAR = 10;
		private const int REASSIGN_POINTS_COST = 10;
		private const int PRIME_TIME_SECONDS = 86400;

		/// <summary>The real-money packages, as the client's package list parser reads them; the store answers their purchase.</summary>
		private const string PAYMENT_PACKAGES = "[{\"id\":\"hc1_100\",\"hardCurrency\":\"100\",\"custom\":[{\"id\":\"hc1\",\"amount\":\"100\"}]}]";

		private readonly List<Frame> _ownedPushes = new List<Frame>();

		private object AnswerOwned(Commands pCommand, byte[] pPayload)
		{
			return AnswerPushingChanges(() => AnswerOwnedRequest(pCommand, pPayload));
		}

		/// <summary>
		/// Answers the request (an owned request, a cheat, a stage's start); when that changed the account's currencies,
		/// energy or the stats its quests count, the server pushes the new currencies, energy and quest states after the reply.
		/// </summary>
		private object AnswerPushingChanges(Func<object> pAnswer)
		{
			Dictionary<int, int> lCurrencies = new Dictionary<int, int>(_account.Currencies);
			Dictionary<string, int> lStats = new Dictionary<string, int>(_account.Stats);
			int lPassedSeconds;
			int lEnergy = _account.GetEnergy(DateTime.UtcNow, out lPassedSeconds);
			object lReply = pAnswer();
			if (lReply != null && lEnergy != _account.GetEnergy(DateTime.UtcNow, out lPassedSeconds))
			{
				Push(Commands.AdventureModeEnergy, GetEnergy());
			}
			if (lReply != null && (lCurrencies.Count != _account.Currencies.Count || !new HashSet<KeyValuePair<int, int>>(lCurrencies).SetEquals(_account.Currencies)))
			{
				Push(Commands.GetCurrencies, GetCurrencyList());
			}
			if (lReply != null && !new HashSet<KeyValuePair<string, int>>(lStats).SetEquals(_account.Stats))
			{
				PushQuestStates();
			}
			return lReply;
		}

		private void PushQuestStates()
		{
			QuestStateChanged.Response lQuests = new QuestStateChanged.Response { error = ErrorCodes.OK };
			lQuests.activeQuests.AddRange(_account.GetActiveQuests());
			Push(Commands.QuestStateChanged, lQuests);
		}

		private void Push(Commands pCommand, object pMessage)
		{
			using (MemoryStream lStream = new MemoryStream())
			{
				RuntimeTypeModel.Default.Serialize(lStream, pMessage);
				_ownedPushes.Add(new Frame((int)pCommand, lStream.ToArray()));
			}
			Log("<- " + pCommand + " (" + (int)pCommand + "), pushed");
		}

		/// <summary>The pushes that follow the reply just sent.</summary>
		private void AddOwnedPushes(List<Frame> pFrames)
		{
			pFrames.AddRange(_ownedPushes);
			_ownedPushes.Clear();
		}

		private object AnswerOwnedRequest(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				case Commands.HeroFusion:
					return Fuse(Read<HeroFusion.Request>(pPayload));
				case Commands.HeroEvolution:
					return Evolve(Read<HeroEvolution.Request>(pPayload));
				case Commands.HeroCombination:
					return Combine(Read<HeroCombination.Request>(pPayload));
				case Commands.CollectDoneHero:
					return CollectCombined(Read<CollectDoneHero.Request>(pPayload));
				case Commands.SellHero:
					return SellHeroes(Read<SellHero.Request>(pPayload));
				case Commands.AssignUpgradePoints:
					return AssignPoints(Read<AssignUpgradePoints.Request>(pPayload));
				case Commands.HeroEquipItems:
					HeroEquipItems.Request lEquip = Read<HeroEquipItems.Request>(pPayload);
					return new HeroEquipItems.Response { error = PutIntoSlot(lEquip.heroId.id, lEquip.slotIndex, lEquip.itemId, false) };
				case Commands.HeroSwapItem:
					HeroSwapItem.Request lSwap = Read<HeroSwapItem.Request>(pPayload);
					return new HeroSwapItem.Response { error = PutIntoSlot(lSwap.heroId.id, lSwap.slotIndex, lSwap.itemId, true) };
				case Commands.HeroUnequipItem:
					HeroUnequipItem.Request lUnequip = Read<HeroUnequipItem.Request>(pPayload);
					return new HeroUnequipItem.Response { error = PutIntoSlot(lUnequip.heroId.id, lUnequip.slotIndex, 0, true) };
				case Commands.LevelUpEquipmentItem:
					return LevelUpItem(Read<LevelUpEquipmentItem.Request>(pPayload));
				case Commands.RankUpEquipmentItem:
					return RankUpItem(Read<RankUpEquipmentItem.Request>(pPayload));
				case Commands.IdentifyEquipmentItem:
					return IdentifyItem(Read<IdentifyEquipmentItem.Request>(pPayload));
				case Commands.SellEquipmentItem:
					return SellItems(Read<SellEquipmentItem.Request>(pPayload));
				case Commands.RedeemGachaTickets:
					return RedeemTicket(Read<RedeemGachaTickets.Request>(pPayload));
				case Commands.ShopItems:
					return GetShop();
				case Commands.GameCorePaymentPackageList:
					return Encoding.UTF8.GetBytes(PAYMENT_PACKAGES);
				case Commands.ShopBuyItem:
					return Buy(Read<ShopBuyItem.Request>(pPayload));
				case Commands.QuestStateChanged:
					QuestStateChanged.Response lQuests = new QuestStateChanged.Response { error = ErrorCodes.OK };
					lQuests.activeQuests.AddRange(_account.GetActiveQuests());
					return lQuests;
				case Commands.FinishQuest:
					return FinishQuests(Read<FinishQuest.Request>(pPayload));
				case Commands.CollectionMap:
					return new CollectionMap.Response { error = ErrorCodes.OK, entries = _account.GetCollectionMap() };
				case Commands.UpdateEntriesSeen:
					_account.SeenEntries.UnionWith(Read<UpdateEntriesSeen.Request>(pPayload).collectorsIds);
					return new UpdateEntriesSeen.Response { error = ErrorCodes.OK };
				case Commands.CollectorsIdInfo:
					return GetCollectorsIdInfo(Read<CollectorsIdInfo.Request>(pPayload).collectorsId);
				case Commands.CollectionMapVisitor:
					return VisitCollectionMap(Read<CollectionMapVisitor.Request>(pPayload).accountId);
				default:
					return null;
			}
		}

		/// <summary>
		/// What a player owns, in the initial data: free equipment, pending chaos merges, active quests,
		/// the collection map, a running prime time and the first prime day.
		/// </summary>
		private void FillOwned(InitialData.Response pResponse)
		{
			pResponse.equipmentInventory.items.AddRange(_account.Equipment);
			pResponse.pendingHeroes.AddRange(_account.GetPendingHeroes(DateTime.UtcNow));
			pResponse.activeQuests.activeQuests.AddRange(_account.GetActiveQuests());
			pResponse.collectionMap.entries = _account.GetCollectionMap();
			pResponse.specialOffer = new SpecialOffer.Response { error = ErrorCodes.OK, eventId = 2, bonusPremium = 20, bonusStandard = 10, duration = PRIME_TIME_SECONDS, remainingTime = PRIME_TIME_SECONDS };
			pResponse.primeDay = new PrimeDay.Response { error = ErrorCodes.OK, primeDayId = 1, globalEventId = 1, duration = PRIME_TIME_SECONDS, remainingTime = PRIME_TIME_SECONDS, remainingUsageAmount = 3 };
		}

		/// <summary>
		/// "AddChar &lt;collectors id&gt; &lt;stars&gt; &lt;level&gt; &lt;fusion points&gt;" gives a hero of the definition with that
		/// collectors id and stars, at that level and with those fusion points; null for other cheats.
		/// </summary>
		private Cheat.Response DoOwnedCheat(string pCheat)
		{
			string[] lParts = pCheat.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int lStars;
			int lLevel = 0;
			int lFusionPoints = 0;
			if (lParts.Length == 0 || !lParts[0].Equals("AddChar", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			int lDefinitionId = 0;
			if (lParts.Length == 5 && int.TryParse(lParts[2], out lStars) && int.TryParse(lParts[3], out lLevel) && int.TryParse(lParts[4], out lFusionPoints) && lLevel > 0 && lFusionPoints >= 0)
			{
				foreach (KeyValuePair<int, Account.HeroDefinition> lDefinition in Account.HERO_DEFINITIONS)
				{
					if (lDefinitionId == 0 && lDefinition.Value.CollectorsId == lParts[1] && lDefinition.Value.Stars == lStars)
					{
						lDefinitionId = lDefinition.Key;
					}
				}
			}
			if (lDefinitionId == 0)
			{
				return new Cheat.Response { error = ErrorCodes.INVALID_PARAMETER, output = "Unknown hero: " + pCheat };
			}
			Hero lHero = _account.AddHero(lDefinitionId);
			lHero.level = lLevel;
			lHero.fusionPoints = lFusionPoints;
			ObtainedProducts lProducts = new ObtainedProducts();
			lProducts.obtainedProducts.Add(new ObtainedProduct { hero = lHero });
			return new Cheat.Response { error = ErrorCodes.OK, output = pCheat, obtainedProducts = lProducts };
		}

		/// <summary>Spends pAmount of a currency; false, and nothing spent, when there is too little.</summary>
		private bool Spend(int pCurrencyId, int pAmount)
		{
			if (_account.GetCurrency(pCurrencyId) < pAmount)
			{
				return false;
			}
			_account.AddCurrency(pCurrencyId, -pAmount);
			return true;
		}

		/// <summary>
		/// Spends pAmount of a currency; when the player holds too little and the client sends a hard
		/// currency compensation for what is missing, all that the player holds and the compensation.
		/// </summary>
		private bool Spend(int pCurrencyId, int pAmount, int pHc1Compensation)
		{
			if (pHc1Compensation <= 0 || _account.GetCurrency(pCurrencyId) >= pAmount)
			{
				return Spend(pCurrencyId, pAmount);
			}
			if (!Spend(Account.HC1_CURRENCY_ID, pHc1Compensation))
			{
				return false;
			}
			_account.AddCurrency(pCurrencyId, -_account.GetCurrency(pCurrencyId));
			return true;
		}

		private static ErrorCodes TooLittle(int pCurrencyId)
		{
			return pCurrencyId == Account.SOFT_CURRENCY_ID ? ErrorCodes.NOT_ENOUGH_CURRENCY_SOFT : ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES;
		}

		/// <summary>The sacrificed heroes, each owned and none the kept hero; null when one is not.</summary>
		private List<Hero> FindSacrifices(List<HeroId> pIds, int pKeptId)
		{
			List<Hero> lHeroes = new List<Hero>();
			foreach (HeroId lId in pIds)
			{
				Hero lHero = _account.FindHero(lId.id);
				if (lHero == null || lId.id == pKeptId || lHeroes.Contains(lHero))
				{
					return null;
				}
				lHeroes.Add(lHero);
			}
			return lHeroes;
		}

		/// <summary>
		/// Each sacrifice costs its stars times 100 of the target's family currency and adds its stars
		/// times 10 to the fusion progress; each full 100 is a fusion point.
		/// </summary>
		private HeroFusion.Response Fuse(HeroFusion.Request pRequest)
		{
			Hero lTarget = pRequest.toFuse != null ? _account.FindHero(pRequest.toFuse.id) : null;
			List<Hero> lSacrifices = lTarget != null ? FindSacrifices(pRequest.toSacrifice, lTarget.id.id) : null;
			if (lTarget == null)
			{
				return new HeroFusion.Response { error = ErrorCodes.INVALID_HERO_ID };
			}
			if (lSacrifices == null || lSacrifices.Count == 0)
			{
				return new HeroFusion.Response { error = ErrorCodes.INVALID_SACRIFICE };
			}

			int lCost = 0;
			int lProgress = 0;
			foreach (Hero lSacrifice in lSacrifices)
			{
				lCost += Account.HERO_DEFINITIONS[lSacrifice.definitionId].Stars * FUSION_COST_PER_STAR;
				lProgress += Account.HERO_DEFINITIONS[lSacrifice.definitionId].Stars * FUSION_PROGRESS_PER_STAR;
			}
			int lCurrencyId = Account.HERO_DEFINITIONS[lTarget.definitionId].FamilyCurrencyId;
			if (!Spend(lCurrencyId, lCost))
			{
				return new HeroFusion.Response { error = TooLittle(lCurrencyId) };
			}

			lSacrifices.ForEach(pHero => _account.Heroes.Remove(pHero));
			lTarget.fusionProgress += lProgress;
			lTarget.fusionPoints += lTarget.fusionProgress / 100;
			lTarget.fusionProgress %= 100;
			_account.CountStat("stat.fusions_done");
			return new HeroFusion.Response { error = ErrorCodes.OK, hero = lTarget };
		}

		/// <summary>
		/// A hero with a next form evolves into it, at level 1, for its stars times 50 of its family
		/// currency; it needs one sacrifice.
		/// </summary>
		private HeroEvolution.Response Evolve(HeroEvolution.Request pRequest)
		{
			Hero lHero = pRequest.toEvolute1 != null ? _account.FindHero(pRequest.toEvolute1.id) : null;
			if (lHero == null || Account.HERO_DEFINITIONS[lHero.definitionId].EvolvesInto == 0)
			{
				return new HeroEvolution.Response { error = ErrorCodes.INVALID_HERO_ID };
			}
			List<Hero> lSacrifices = FindSacrifices(pRequest.toSacrifice, lHero.id.id);
			if (lSacrifices == null || lSacrifices.Count != 1)
			{
				return new HeroEvolution.Response { error = ErrorCodes.SACRIFICE_COUNT_MISMATCH };
			}
			Account.HeroDefinition lDefinition = Account.HERO_DEFINITIONS[lHero.definitionId];
			if (!Spend(lDefinition.FamilyCurrencyId, lDefinition.Stars * EVOLUTION_COST_PER_STAR))
			{
				return new HeroEvolution.Response { error = TooLittle(lDefinition.FamilyCurrencyId) };
			}

			_account.Heroes.Remove(lSacrifices[0]);
			lHero.definitionId = lDefinition.EvolvesInto;
			lHero.level = 1;
			lHero.xp = 0;
			return new HeroEvolution.Response { error = ErrorCodes.OK, hero = lHero };
		}

		/// <summary>
		/// Two heroes of the same stars merge, for stars times 1000 gold, into a pending hero of one
		/// star more that is ready after ten minutes.
		/// </summary>
		private HeroCombination.Response Combine(HeroCombination.Request pRequest)
		{
			Hero lFirst = pRequest.toCombine1 != null ? _account.FindHero(pRequest.toCombine1.id) : null;
			Hero lSecond = pRequest.toCombine2 != null ? _account.FindHero(pRequest.toCombine2.id) : null;
			if (lFirst == null || lSecond == null || lFirst == lSecond)
			{
				return new HeroCombination.Response { error = ErrorCodes.INVALID_HERO_ID };
			}
			int lStars = Account.HERO_DEFINITIONS[lFirst.definitionId].Stars;
			if (Account.HERO_DEFINITIONS[lSecond.definitionId].Stars != lStars)
			{
				return new HeroCombination.Response { error = ErrorCodes.INVALID_SACRIFICE };
			}
			if (!Spend(Account.SOFT_CURRENCY_ID, lStars * COMBINATION_COST_PER_STAR, pRequest.expectedHc1Compensation))
			{
				return new HeroCombination.Response { error = ErrorCodes.NOT_ENOUGH_CURRENCY_SOFT };
			}

			_account.Heroes.Remove(lFirst);
			_account.Heroes.Remove(lSecond);
			ObtainedProducts lProducts = new ObtainedProducts();
			lProducts.obtainedProducts.Add(new ObtainedProduct { pendingHero = _account.AddPendingHero(lStars + 1, DateTime.UtcNow) });
			return new HeroCombination.Response { error = ErrorCodes.OK, obtainedProducts = lProducts };
		}

		/// <summary>
		/// A pending hero becomes a hero of its stars; before it is ready the player pays to skip the
		/// wait 1 + minutes left ^ 1.2154 gold, rounded up, as the client prices it.
		/// </summary>
		private CollectDoneHero.Response CollectCombined(CollectDoneHero.Request pRequest)
		{
			PendingHero lPending = _account.GetPendingHeroes(DateTime.UtcNow).Find(pHero => pHero.id == pRequest.id);
			if (lPending == null)
			{
				return new CollectDoneHero.Response { error = ErrorCodes.INVALID_HERO_ID };
			}
			int lSkipCost = lPending.remainingSeconds > 0 ? (int)Math.Ceiling(1 + Math.Pow(lPending.remainingSeconds / 60, 1.2154245)) : 0;
			if (!Spend(Account.SOFT_CURRENCY_ID, lSkipCost, pRequest.expectedHc1Compensation))
			{
				return new CollectDoneHero.Response { error = ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES };
			}

			int lDefinitionId = 0;
			foreach (KeyValuePair<int, Account.HeroDefinition> lDefinition in Account.HERO_DEFINITIONS)
			{
				if (lDefinitionId == 0 && lDefinition.Value.Stars == lPending.stars)
				{
					lDefinitionId = lDefinition.Key;
				}
			}
			_account.PendingHeroes.Remove(lPending);
			ObtainedProducts lProducts = new ObtainedProducts();
			lProducts.obtainedProducts.Add(new ObtainedProduct { hero = _account.AddHero(lDefinitionId) });
			return new CollectDoneHero.Response { error = ErrorCodes.OK, obtainedProducts = lProducts };
		}

		/// <summary>Each sold hero gives its selling price plus 10 gold per level above the first; its items go back to the free equipment.</summary>
		private SellHero.Response SellHeroes(SellHero.Request pRequest)
		{
			List<Hero> lHeroes = FindSacrifices(pRequest.heroIds, 0);
			if (lHeroes == null || lHeroes.Count == 0)
			{
				return new SellHero.Response { error = ErrorCodes.INVALID_HERO_ID };
			}
			foreach (Hero lHero in lHeroes)
			{
				_account.AddCurrency(Account.SOFT_CURRENCY_ID, Account.HERO_DEFINITIONS[lHero.definitionId].SellingPrice + SELLING_PRICE_PER_LEVEL * (lHero.level - 1));
				_account.Heroes.Remove(lHero);
				_account.CountStat("stat.heroes_sold");
			}
			return new SellHero.Response { error = ErrorCodes.OK };
		}

		/// <summary>
		/// A hero has one upgrade point per fusion point; assigning fewer
		/// to a stat than it had is a reassignment that costs hard currency.
		/// </summary>
		private AssignUpgradePoints.Response AssignPoints(AssignUpgradePoints.Request pRequest)
		{
			Hero lHero = _account.FindHero(pRequest.heroId);
			if (lHero == null)
			{
				return new AssignUpgradePoints.Response { error = ErrorCodes.INVALID_HERO_ID };
			}
			int[] lNew = { pRequest.hp, pRequest.attack, pRequest.defense, pRequest.initiative };
			int[] lOld = { lHero.hp, lHero.attack, lHero.defense, lHero.initiative };
			int lTotal = 0;
			bool lReassigned = false;
			for (int i = 0; i < lNew.Length; i++)
			{
				if (lNew[i] < 0)
				{
					return new AssignUpgradePoints.Response { error = ErrorCodes.INVALID_PARAMETER };
				}
				lTotal += lNew[i];
				lReassigned |= lNew[i] < lOld[i];
			}
			if (lTotal > lHero.fusionPoints)
			{
				return new AssignUpgradePoints.Response { error = ErrorCodes.VALUE_TOO_HIGH };
			}
			if (lReassigned && !Spend(Account.HC1_CURRENCY_ID, REASSIGN_POINTS_COST))
			{
				return new AssignUpgradePoints.Response { error = ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES };
			}

			lHero.hp = pRequest.hp;
			lHero.attack = pRequest.attack;
			lHero.defense = pRequest.defense;
			lHero.initiative = pRequest.initiative;
			return new AssignUpgradePoints.Response { error = ErrorCodes.OK };
		}

		/// <summary>
		/// Puts a free item (0 for none) into a hero's slot of its type. An item already there comes
		/// out only when pReplace is set, for its stars times 50 gold.
		/// </summary>
		private ErrorCodes PutIntoSlot(int pHeroId, int pSlotIndex, int pItemId, bool pReplace)
		{
			Hero lHero = _account.FindHero(pHeroId);
			if (lHero == null || pSlotIndex < 0 || pSlotIndex >= lHero.equipmentSlots.Count)
			{
				return ErrorCodes.INVALID_HERO_ID;
			}
			EquipmentSlot lSlot = lHero.equipmentSlots[pSlotIndex];
			EquipmentItem lItem = pItemId != 0 ? _account.FindEquipment(pItemId) : null;
			if (pItemId != 0 && (lItem == null || _account.FindSlotOf(pItemId) != null))
			{
				return ErrorCodes.INVALID_ITEM_ID;
			}
			if (lItem != null && Account.EQUIPMENT_DEFINITIONS[lItem.definitionId].SlotType != lSlot.equipmentSlotType)
			{
				return ErrorCodes.EQUIPMENT_SLOT_MISMATCH;
			}
			EquipmentItem lOld = lSlot.equipmentItemId != 0 ? _account.FindEquipment(lSlot.equipmentItemId) : null;
			if (lOld != null && !pReplace)
			{
				return ErrorCodes.EQUIPMENT_SLOT_MISMATCH;
			}
			if (lOld != null && !Spend(Account.SOFT_CURRENCY_ID, Account.EQUIPMENT_DEFINITIONS[lOld.definitionId].Stars * RELIC_REMOVE_COST_PER_STAR))
			{
				return ErrorCodes.NOT_ENOUGH_CURRENCY_SOFT;
			}
			lSlot.equipmentItemId = pItemId;
			return ErrorCodes.OK;
		}

		/// <summary>
		/// An item rises one level, up to 30, for the gold that the client's balancing asks for the next level
		/// (its rarity's upgradeCost); a player short of gold pays the shortfall with the gems that the client
		/// expects to spend (PayShortfallWithGems).
		/// </summary>
		private LevelUpEquipmentItem.Response LevelUpItem(LevelUpEquipmentItem.Request pRequest)
		{
			EquipmentItem lItem = _account.FindEquipment(pRequest.equipmentItemId);
			if (lItem == null)
			{
				return new LevelUpEquipmentItem.Response { error = ErrorCodes.INVALID_ITEM_ID };
			}
			if (lItem.level >= Account.MAX_EQUIPMENT_LEVEL)
			{
				return new LevelUpEquipmentItem.Response { error = ErrorCodes.CAP_REACHED };
			}
			ErrorCodes lPaid = SpendPayingShortfall(Account.SOFT_CURRENCY_ID, RelicLevelUpCost(lItem), pRequest.expectedHc1Compensation);
			if (lPaid != ErrorCodes.OK)
			{
				return new LevelUpEquipmentItem.Response { error = lPaid };
			}
			lItem.level++;
			return new LevelUpEquipmentItem.Response { error = ErrorCodes.OK, newLevel = lItem.level };
		}

		/// <summary>
		/// Free items other than the target are sacrificed (an empty sacrifice slot comes as item 0); each
		/// raises every unlocked ability of the target by one level, up to its maximum. The reply names the
		/// first sacrifice (in slot order) as the one whose slot was picked: a success, which that slot plays.
		/// </summary>
		private RankUpEquipmentItem.Response RankUpItem(RankUpEquipmentItem.Request pRequest)
		{
			EquipmentItem lItem = _account.FindEquipment(pRequest.equipmentItemId);
			List<EquipmentItem> lSacrifices = new List<EquipmentItem>();
			foreach (EquipmentSacrifice lSacrifice in pRequest.sacrifices)
			{
				if (lSacrifice.equipmentItemId == 0)
				{
					continue;
				}
				EquipmentItem lSacrificed = _account.FindEquipment(lSacrifice.equipmentItemId);
				if (lSacrificed == null || lSacrificed == lItem || lSacrifices.Contains(lSacrificed) || _account.FindSlotOf(lSacrificed.id) != null)
				{
					return new RankUpEquipmentItem.Response { error = ErrorCodes.INVALID_SACRIFICE };
				}
				lSacrifices.Add(lSacrificed);
			}
			if (lItem == null || lSacrifices.Count == 0)
			{
				return new RankUpEquipmentItem.Response { error = ErrorCodes.INVALID_ITEM_ID };
			}

			lSacrifices.ForEach(pSacrificed => _account.Equipment.Remove(pSacrificed));
			RankUpEquipmentItem.Response lResponse = new RankUpEquipmentItem.Response { error = ErrorCodes.OK, selectedEquipmentItemId = lSacrifices[0].id };
			foreach (EquipmentAbility lAbility in lItem.abilities)
			{
				if (lAbility.isUnlocked)
				{
					lAbility.currentlevel = Math.Min(lAbility.maxlevel, lAbility.currentlevel + lSacrifices.Count);
				}
				lResponse.abilities.Add(lAbility);
			}
			return lResponse;
		}

		/// <summary>The item's hidden abilities are unlocked and shown, for its stars times 10 hard currency; the client expects either nothing (it can pay) or that cost.</summary>
		private IdentifyEquipmentItem.Response IdentifyItem(IdentifyEquipmentItem.Request pRequest)
		{
			EquipmentItem lItem = _account.FindEquipment(pRequest.equipmentItemId);
			if (lItem == null)
			{
				return new IdentifyEquipmentItem.Response { error = ErrorCodes.INVALID_ITEM_ID };
			}
			int lCost = Account.EQUIPMENT_DEFINITIONS[lItem.definitionId].Stars * RELIC_IDENTIFY_COST_PER_STAR;
			if (pRequest.expectedHc1Compensation != 0 && pRequest.expectedHc1Compensation != lCost)
			{
				return new IdentifyEquipmentItem.Response { error = ErrorCodes.RESOURCE_COMPENSATION_MISMATCH };
			}
			if (!Spend(Account.HC1_CURRENCY_ID, lCost))
			{
				return new IdentifyEquipmentItem.Response { error = ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES };
			}
			IdentifyEquipmentItem.Response lResponse = new IdentifyEquipmentItem.Response { error = ErrorCodes.OK };
			foreach (EquipmentAbility lAbility in lItem.abilities)
			{
				if (!lAbility.isVisible)
				{
					lAbility.isUnlocked = true;
					lAbility.isVisible = true;
					lResponse.abilities.Add(lAbility);
				}
			}
			return lResponse;
		}

		/// <summary>Free items sell for their stars times 50 gold.</summary>
		private SellEquipmentItem.Response SellItems(SellEquipmentItem.Request pRequest)
		{
			List<EquipmentItem> lItems = new List<EquipmentItem>();
			foreach (int lId in pRequest.equipmentItemId)
			{
				EquipmentItem lItem = _account.FindEquipment(lId);
				if (lItem == null || lItems.Contains(lItem) || _account.FindSlotOf(lId) != null)
				{
					return new SellEquipmentItem.Response { error = ErrorCodes.INVALID_ITEM_ID };
				}
				lItems.Add(lItem);
			}
			foreach (EquipmentItem lItem in lItems)
			{
				_account.AddCurrency(Account.SOFT_CURRENCY_ID, Account.EQUIPMENT_DEFINITIONS[lItem.definitionId].Stars * RELIC_SELLING_PRICE_PER_STAR);
				_account.Equipment.Remove(lItem);
			}
			return new SellEquipmentItem.Response { error = ErrorCodes.OK };
		}

		/// <summary>
		/// Gacha item 1 takes one ticket, or the expected hard currency when there is none, and gives
		/// a hero; the heroes come in turn from the definitions.
		/// </summary>
		private RedeemGachaTickets.Response RedeemTicket(RedeemGachaTickets.Request pRequest)
		{
			if (pRequest.itemId != 1)
			{
				return new RedeemGachaTickets.Response { error = ErrorCodes.INVALID_ITEM_ID };
			}
			RedeemGachaTickets.Response lResponse = new RedeemGachaTickets.Response { error = ErrorCodes.OK };
			if (Spend(Account.GACHA_TICKET_CURRENCY_ID, 1))
			{
				lResponse.usedItemCurrency = new Currency { id = Account.GACHA_TICKET_CURRENCY_ID, amount = 1 };
			}
			else if (pRequest.expectedHc1Compensation > 0 && Spend(Account.HC1_CURRENCY_ID, pRequest.expectedHc1Compensation))
			{
				lResponse.usedHC = new Currency { id = Account.HC1_CURRENCY_ID, amount = pRequest.expectedHc1Compensation };
			}
			else
			{
				return new RedeemGachaTickets.Response { error = ErrorCodes.NOT_ENOUGH_TICKET_UNITS };
			}
			List<int> lDefinitions = new List<int>(Account.HERO_DEFINITIONS.Keys);
			lResponse.hero = _account.AddHero(lDefinitions[_account.Heroes.Count % lDefinitions.Count]);
			return lResponse;
		}

		/// <summary>The shop's items with their prices, in one category, and the store's packages' category (-1), whose packages come from the package list.</summary>
		private ShopItems.Response GetShop()
		{
			ShopItems.Response lResponse = new ShopItems.Response { error = ErrorCodes.OK };
			ShopCategory lCategory = new ShopCategory { id = 1, index = 0 };
			lResponse.categories.Add(new ShopCategory { id = -1, index = 1 });
			foreach (Account.ShopOffer lOffer in Account.SHOP)
			{
				lResponse.items.Add(new ShopItem { itemId = lOffer.ItemId, currency = new Currency { id = lOffer.PriceCurrencyId, amount = lOffer.Price } });
				lCategory.itemIds.Add(lOffer.ItemId);
			}
			lResponse.categories.Add(lCategory);
			return lResponse;
		}

		/// <summary>
		/// Pays a shop item's price and gives what it holds. A player short of the price's currency pays the
		/// shortfall with the hard currency that the client expects to spend (PayShortfallWithGems).
		/// </summary>
		private ShopBuyItem.Response Buy(ShopBuyItem.Request pRequest)
		{
			Account.ShopOffer lOffer = Array.Find(Account.SHOP, pOffer => pOffer.ItemId == pRequest.itemId);
			if (lOffer == null)
			{
				return new ShopBuyItem.Response { error = ErrorCodes.INVALID_ITEM_ID };
			}
			ErrorCodes lPaid = SpendPayingShortfall(lOffer.PriceCurrencyId, lOffer.Price, pRequest.expectedHc1Compensation);
			if (lPaid != ErrorCodes.OK)
			{
				return new ShopBuyItem.Response { error = lPaid };
			}
			ObtainedProducts lProducts = new ObtainedProducts();
			if (lOffer.GivesEquipmentDefinition != 0)
			{
				lProducts.obtainedProducts.Add(new ObtainedProduct { amount = 1, equipmentItem = _account.AddEquipment(lOffer.GivesEquipmentDefinition) });
			}
			else
			{
				_account.AddCurrency(lOffer.GivesCurrencyId, lOffer.GivesAmount);
				lProducts.obtainedProducts.Add(new ObtainedProduct { currencyId = lOffer.GivesCurrencyId, amount = lOffer.GivesAmount });
			}
			return new ShopBuyItem.Response { error = ErrorCodes.OK, obtainedProducts = lProducts };
		}

		/// <summary>
		/// Spends a price; a player short of its currency pays the shortfall with the hard currency that the
		/// client expects to spend (PayShortfallWithGems), else is refused as TooLittle says.
		/// </summary>
		private ErrorCodes SpendPayingShortfall(int pCurrencyId, int pPrice, int pExpectedHc1)
		{
			int lShortfall = pPrice - _account.GetCurrency(pCurrencyId);
			if (lShortfall > 0 && pExpectedHc1 > 0)
			{
				ErrorCodes lPaid = PayShortfallWithGems("currency", pCurrencyId, lShortfall, pExpectedHc1);
				if (lPaid != ErrorCodes.OK)
				{
					return lPaid;
				}
				_account.AddCurrency(pCurrencyId, lShortfall);
			}
			return Spend(pCurrencyId, pPrice) ? ErrorCodes.OK : TooLittle(pCurrencyId);
		}

		/// <summary>
		/// The gold for an item's next level as the client's balancing counts it: its rarity's upgradeCost,
		/// (1 + the level / 10, rounded to even) x ceil(baseModifier x stars^inflationPerStarLevel x (level - 1)^costExponent).
		/// </summary>
		private static int RelicLevelUpCost(EquipmentItem pItem)
		{
			XElement lDefinition = Balancing.Elements(BALANCING + "Equipments").Elements(BALANCING + "Equipment").First(e => Attribute(e, "id") == pItem.definitionId);
			XElement lCost = Balancing.Elements(BALANCING + "EquipmentRarities").Elements(BALANCING + "EquipmentRarity")
				.First(r => (string)r.Attribute("valueType") == (string)lDefinition.Attribute("rarity")).Element(BALANCING + "upgradeCost");
			Func<string, double> lValue = pName => double.Parse((string)lCost.Attribute(pName), System.Globalization.CultureInfo.InvariantCulture);
			int lLevel = pItem.level + 1;
			return (int)((1 + Math.Round(lLevel / 10.0)) * Math.Ceiling(lValue("baseModifier") * Math.Pow(Attribute(lDefinition, "stars"), lValue("inflationPerStarLevel")) * Math.Pow(lLevel - 1, lValue("costExponent"))));
		}

		/// <summary>A won battle counts for the quests that read won battles (stat.pve_won); their new states are pushed.</summary>
		private void CountWonBattle()
		{
			_account.CountStat("stat.pve_won");
			PushQuestStates();
		}

		/// <summary>Finishes completed active quests for their gold; the quests that follow become active and are pushed.</summary>
		private FinishQuest.Response FinishQuests(FinishQuest.Request pRequest)
		{
			List<Account.QuestDefinition> lQuests = new List<Account.QuestDefinition>();
			foreach (string lId in pRequest.id)
			{
				Account.QuestDefinition lQuest = _account.ActiveQuests.Find(pQuest => pQuest.Id == lId);
				if (lQuest == null)
				{
					return new FinishQuest.Response { error = ErrorCodes.INVALID_PARAMETER };
				}
				if (_account.GetStat(lQuest.Expression) < lQuest.Count)
				{
					return new FinishQuest.Response { error = ErrorCodes.QUEST_NOT_COMPLETED };
				}
				lQuests.Add(lQuest);
			}
			ObtainedProducts lProducts = new ObtainedProducts();
			foreach (Account.QuestDefinition lQuest in lQuests)
			{
				_account.ActiveQuests.Remove(lQuest);
				_account.FinishedQuests.Add(lQuest.Id);
				_account.AddCurrency(Account.SOFT_CURRENCY_ID, lQuest.RewardGold);
				lProducts.obtainedProducts.Add(new ObtainedProduct { currencyId = Account.SOFT_CURRENCY_ID, amount = lQuest.RewardGold });
			}
			_account.UnlockQuests();
			PushQuestStates();
			return new FinishQuest.Response { error = ErrorCodes.OK, obtainedProducts = lProducts };
		}

		/// <summary>The stars of the owned heroes of one collection id: its completed stars.</summary>
		private CollectorsIdInfo.Response GetCollectorsIdInfo(string pCollectorsId)
		{
			CollectorsIdInfo.Response lResponse = new CollectorsIdInfo.Response { error = ErrorCodes.OK };
			foreach (Hero lHero in _account.Heroes)
			{
				Account.HeroDefinition lDefinition = Account.HERO_DEFINITIONS[lHero.definitionId];
				if (lDefinition.CollectorsId == pCollectorsId && !lResponse.completedStars.Contains(lDefinition.Stars))
				{
					lResponse.completedStars.Add(lDefinition.Stars);
				}
			}
			lResponse.completedStars.Sort();
			return lResponse;
		}

		/// <summary>Another player's collection map and profile, by account id; PLAYER_NOT_FOUND for an unknown one.</summary>
		private CollectionMapVisitor.Response VisitCollectionMap(UUID pAccountId)
		{
			byte[] lId = new byte[16];
			BitConverter.GetBytes(pAccountId != null ? pAccountId.mostSigBits : 0).CopyTo(lId, 0);
			BitConverter.GetBytes(pAccountId != null ? pAccountId.leastSigBits : 0).CopyTo(lId, 8);
			Account lVisited = Account.FindByAccountId(new Guid(lId));
			if (lVisited == null)
			{
				return new CollectionMapVisitor.Response { error = ErrorCodes.PLAYER_NOT_FOUND };
			}
			return new CollectionMapVisitor.Response { error = ErrorCodes.OK, entries = lVisited.GetCollectionMap(), playerProfile = GetProfile(lVisited) };
		}
	}
}
