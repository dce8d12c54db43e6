// Stand-in for the game server: what an account owns (heroes, equipment, pending chaos merges,
// quests and their stats, the collection map) with the server's own small rule tables, and the
// plain starting state a fresh account gets.
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;
using ElroRia.Hellraiser.Net.Generated.QuestCommon;

namespace GameServer
{
	public partial class Account
	{
		public const int HC1_CURRENCY_ID = 2;
		public const int GACHA_TICKET_CURRENCY_ID = 30;
		public const int START_HC1 = 100;
		public const int START_FAMILY_CURRENCY = 1000;
		public const int CHAOS_MERGE_SECONDS = 600;
		public const int MAX_EQUIPMENT_LEVEL = 30;

		/// <summary>A hero definition: stars, the family currency its fusion and evolution cost, its selling price, collection entry and what it evolves into.</summary>
		public class HeroDefinition
		{
			public int Stars;
			public int FamilyCurrencyId;
			public int SellingPrice;
			public string CollectorsId;
			public int EvolvesInto;
		}

		/// <summary>An equipment definition: stars and the slot it fits.</summary>
		public class EquipmentDefinition
		{
			public int Stars;
			public EquipmentSlotType SlotType;
		}

		/// <summary>A quest: the stat that completes it, how much of it, the quest that must be finished first and the gold it gives.</summary>
		public class QuestDefinition
		{
			public string Id;
			public string Expression;
			public int Count;
			public string After;
			public int RewardGold;
		}

		/// <summary>A shop item: its price and what it gives (a currency amount or an equipment definition).</summary>
		public class ShopOffer
		{
			public string ItemId;
			public int PriceCurrencyId;
			public int Price;
			public int GivesCurrencyId;
			public int GivesAmount;
			public int GivesEquipmentDefinition;
		}

		public static readonly Dictionary<int, HeroDefinition> HERO_DEFINITIONS = new Dictionary<int, HeroDefinition>
		{
			{ 1001, new HeroDefinition { Stars = 1, FamilyCurrencyId = 11, SellingPrice = 100, CollectorsId = "knight", EvolvesInto = 1002 } },
			{ 1002, new HeroDefinition { Stars = 2, FamilyCurrencyId = 11, SellingPrice = 200, CollectorsId = "knight" } },
			{ 2001, new HeroDefinition { Stars = 1, FamilyCurrencyId = 12, SellingPrice = 100, CollectorsId = "imp" } }
		};

		public static readonly Dictionary<int, EquipmentDefinition> EQUIPMENT_DEFINITIONS = new Dictionary<int, EquipmentDefinition>
		{
			{ 5001, new EquipmentDefinition { Stars = 1, SlotType = EquipmentSlotType.attack } },
			{ 5002, new EquipmentDefinition { Stars = 2, SlotType = EquipmentSlotType.defense } },
			{ 5003, new EquipmentDefinition { Stars = 1, SlotType = EquipmentSlotType.health } }
		};

		public static readonly QuestDefinition[] QUESTS =
		{
			new QuestDefinition { Id = "quest.first_fight", Expression = "stat.pve_won", Count = 1, RewardGold = 100 },
			new QuestDefinition { Id = "quest.first_fusion", Expression = "stat.fusions_done", Count = 1, After = "quest.first_fight", RewardGold = 100 },
			new QuestDefinition { Id = "quest.first_sale", Expression = "stat.heroes_sold", Count = 1, After = "quest.first_fusion", RewardGold = 100 }
		};

		public static readonly ShopOffer[] SHOP =
		{
			new ShopOffer { ItemId = "gold_500", PriceCurrencyId = HC1_CURRENCY_ID, Price = 5, GivesCurrencyId = SOFT_CURRENCY_ID, GivesAmount = 500 },
			new ShopOffer { ItemId = "ticket_1", PriceCurrencyId = SOFT_CURRENCY_ID, Price = 200, GivesCurrencyId = GACHA_TICKET_CURRENCY_ID, GivesAmount = 1 },
			new ShopOffer { ItemId = "relic_sword", PriceCurrencyId = SOFT_CURRENCY_ID, Price = 300, GivesEquipmentDefinition = 5001 },
			new ShopOffer { ItemId = "relic_amulet", PriceCurrencyId = SOFT_CURRENCY_ID, Price = 300, GivesEquipmentDefinition = 5003 }
		};

		/// <summary>Every account, to find a visited player's collection map by account id.</summary>
		private static readonly List<WeakReference<Account>> s_all = new List<WeakReference<Account>>();

		private int _lastOwnedId;

		public readonly List<EquipmentItem> Equipment = new List<EquipmentItem>();
		public readonly List<PendingHero> PendingHeroes = new List<PendingHero>();
		public readonly Dictionary<int, DateTime> PendingReadyAt = new Dictionary<int, DateTime>();
		public readonly List<QuestDefinition> ActiveQuests = new List<QuestDefinition>();
		public readonly HashSet<string> FinishedQuests = new HashSet<string>();
		public readonly Dictionary<string, int> Stats = new Dictionary<string, int>();
		public readonly HashSet<string> SeenEntries = new HashSet<string>();

		/// <summary>A fresh account: three knights (the first with two fusion points), an imp, a sword, a second sword and a shield, family currencies, some hard currency, one gacha ticket and the quests that need nothing before them.</summary>
		private void StartOwned()
		{
			lock (s_all)
			{
				s_all.RemoveAll(pReference => { Account lAccount; return !pReference.TryGetTarget(out lAccount); });
				s_all.Add(new WeakReference<Account>(this));
			}
			AddHero(1001).fusionPoints = 2;
			AddHero(1001);
			AddHero(1001);
			AddHero(2001);
			AddEquipment(5001);
			AddEquipment(5001);
			AddEquipment(5002);
			AddCurrency(HC1_CURRENCY_ID, START_HC1);
			AddCurrency(11, START_FAMILY_CURRENCY);
			AddCurrency(12, START_FAMILY_CURRENCY);
			AddCurrency(GACHA_TICKET_CURRENCY_ID, 1);
			UnlockQuests();
		}

		public static Account FindByAccountId(Guid pAccountId)
		{
			lock (s_all)
			{
				foreach (WeakReference<Account> lReference in s_all)
				{
					Account lAccount;
					if (lReference.TryGetTarget(out lAccount) && lAccount.AccountId == pAccountId)
					{
						return lAccount;
					}
				}
			}
			return null;
		}

		public int GetCurrency(int pId)
		{
			int lAmount;
			Currencies.TryGetValue(pId, out lAmount);
			return lAmount;
		}

		/// <summary>A new hero at level 1 with one empty slot for each slot type the equipment has.</summary>
		public Hero AddHero(int pDefinitionId)
		{
			Hero lHero = new Hero { id = new HeroId { id = ++_lastOwnedId }, definitionId = pDefinitionId, level = 1 };
			lHero.equipmentSlots.Add(new EquipmentSlot { equipmentSlotType = EquipmentSlotType.attack });
			lHero.equipmentSlots.Add(new EquipmentSlot { equipmentSlotType = EquipmentSlotType.defense });
			lHero.equipmentSlots.Add(new EquipmentSlot { equipmentSlotType = EquipmentSlotType.health });
			Heroes.Add(lHero);
			return lHero;
		}

		public Hero FindHero(int pId)
		{
			return Heroes.Find(pHero => pHero.id.id == pId);
		}

		/// <summary>A new item at level 1 with two abilities: the first unlocked and visible, the second still to be identified.</summary>
		public EquipmentItem AddEquipment(int pDefinitionId)
		{
			EquipmentItem lItem = new EquipmentItem { id = ++_lastOwnedId, definitionId = pDefinitionId, level = 1 };
			lItem.abilities.Add(new EquipmentAbility { id = ++_lastOwnedId, definitionId = 1, currentlevel = 1, maxlevel = 5, isUnlocked = true, isVisible = true });
			lItem.abilities.Add(new EquipmentAbility { id = ++_lastOwnedId, definitionId = 2, currentlevel = 1, maxlevel = 5 });
			Equipment.Add(lItem);
			return lItem;
		}

		public EquipmentItem FindEquipment(int pId)
		{
			return Equipment.Find(pItem => pItem.id == pId);
		}

		/// <summary>The hero slot that holds the item, or null when the item is free.</summary>
		public EquipmentSlot FindSlotOf(int pItemId)
		{
			foreach (Hero lHero in Heroes)
			{
				foreach (EquipmentSlot lSlot in lHero.equipmentSlots)
				{
					if (lSlot.equipmentItemId == pItemId)
					{
						return lSlot;
					}
				}
			}
			return null;
		}

		public PendingHero AddPendingHero(int pStars, DateTime pNow)
		{
			PendingHero lPending = new PendingHero { id = ++_lastOwnedId, stars = pStars, remainingSeconds = CHAOS_MERGE_SECONDS };
			PendingHeroes.Add(lPending);
			PendingReadyAt[lPending.id] = pNow.AddSeconds(CHAOS_MERGE_SECONDS);
			return lPending;
		}

		/// <summary>The pending heroes with their remaining time counted down to pNow.</summary>
		public List<PendingHero> GetPendingHeroes(DateTime pNow)
		{
			foreach (PendingHero lPending in PendingHeroes)
			{
				lPending.remainingSeconds = Math.Max(0, (int)(PendingReadyAt[lPending.id] - pNow).TotalSeconds);
			}
			return PendingHeroes;
		}

		/// <summary>Counts a stat that quests complete on.</summary>
		public void CountStat(string pExpression)
		{
			int lCount;
			Stats.TryGetValue(pExpression, out lCount);
			Stats[pExpression] = lCount + 1;
		}

		public int GetStat(string pExpression)
		{
			int lCount;
			Stats.TryGetValue(pExpression, out lCount);
			return lCount;
		}

		/// <summary>Makes active each quest that is neither active nor finished and whose quest before it is finished.</summary>
		public void UnlockQuests()
		{
			foreach (QuestDefinition lQuest in QUESTS)
			{
				if (!FinishedQuests.Contains(lQuest.Id) && !ActiveQuests.Contains(lQuest) && (lQuest.After == null || FinishedQuests.Contains(lQuest.After)))
				{
					ActiveQuests.Add(lQuest);
				}
			}
		}

		/// <summary>The active quests with their condition counts, as the client reads them.</summary>
		public List<ActiveQuest> GetActiveQuests()
		{
			List<ActiveQuest> lQuests = new List<ActiveQuest>();
			foreach (QuestDefinition lQuest in ActiveQuests)
			{
				ActiveQuest lActive = new ActiveQuest { id = lQuest.Id };
				lActive.conditions.Add(new ActiveQuestCondition { expression = lQuest.Expression, count = Math.Min(lQuest.Count, GetStat(lQuest.Expression)) });
				lQuests.Add(lActive);
			}
			return lQuests;
		}

		/// <summary>One entry per collection id of the owned heroes; new until the player has seen it.</summary>
		public CollectionMapEntries GetCollectionMap()
		{
			CollectionMapEntries lEntries = new CollectionMapEntries();
			HashSet<string> lAdded = new HashSet<string>();
			foreach (Hero lHero in Heroes)
			{
				string lCollectorsId = HERO_DEFINITIONS[lHero.definitionId].CollectorsId;
				if (lAdded.Add(lCollectorsId))
				{
					lEntries.entries.Add(new CollectionMapEntry { collectorsId = lCollectorsId, state = CollectionMapEntryState.OWNED, isNew = !SeenEntries.Contains(lCollectorsId) });
				}
			}
			return lEntries;
		}
	}
}
