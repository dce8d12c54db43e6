/*
 * Holds one actor's progression and combat stats, all derived from its balancing record plus a
 * flat ActorDataVO snapshot, and keeps them consistent as XP, upgrade points and equipped relics
 * change. UpdateData copies the snapshot into three level tracks and four stat objects, then
 * recomputes caps, XP thresholds and relic modifiers. GetDataVO writes those same values back out,
 * so the two are used together for cloning and for copying from another model. Equipment lives
 * only in EquipmentSlots, outside the snapshot. Every relic change reapplies all modifiers from
 * scratch, and most mutators then raise OnDataUpdated.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Actors.Common.Constants;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.Helper;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public class ActorDataModel
	{
		#region Events

		/// <summary>
		/// Raised only by AwardXp, once per call, after all level-ups from that award are applied.
		/// </summary>
		public Action<OnGainedXpVO> OnGainedXp;
		/// <summary>
		/// Raised after a snapshot load, relic changes and SetUpgradePoints; AwardXp and
		/// SetToMaxLevel do not raise it.
		/// </summary>
		public Action OnDataUpdated;

		#endregion

		#region Properties

		/// <summary>
		/// Three tracks keyed LEVEL, UPGRADE and OVERPOWER; the constructor fills all three, so
		/// lookups elsewhere never miss.
		/// </summary>
		private Dictionary<ELevelLikeThing, LevelLikeThing> LevelLikeThingies;
		/// <summary>
		/// Health, Attack and Defense scale with actor level; Initiative uses a plain ActorStat and
		/// gets its base straight from balData.
		/// </summary>
		private Dictionary<EActorStatType, IActorStat> ActorStats;

		protected BalancingActor balData;

		private readonly FusionsBalancingModel fusionsBalancingModel;

		private static Dictionary<string, int> le;

		#endregion

		#region Constructor

		/// <summary>
		/// Both dictionaries must exist before UpdateData runs, because it indexes them directly.
		/// The VO carries no equipment, so a new model starts with no slots.
		/// </summary>
		public ActorDataModel(ActorDataVO pData)
		{
			this.fusionsBalancingModel = Things.Get<FusionsBalancingModel>();

			EquipmentSlots = new List<EquipmentSlotVO>();
			LevelLikeThingies = new Dictionary<ELevelLikeThing, LevelLikeThing>
			{
			{ ELevelLikeThing.LEVEL, new LevelLikeThing() },
			{ ELevelLikeThing.UPGRADE, new LevelLikeThing() },
			{ ELevelLikeThing.OVERPOWER, new LevelLikeThing() }
		};
			ActorStats = new Dictionary<EActorStatType, IActorStat>
			{
			{ EActorStatType.Health, new ActorStatByLevel() },
			{ EActorStatType.Attack, new ActorStatByLevel()  },
			{ EActorStatType.Defense, new ActorStatByLevel() },
			{ EActorStatType.Initiative, new ActorStat() }
		};

			UpdateData(pData);
		}
		#endregion

		#region Getters / Setters



		public int ServerID { get; private set; }
		public int DefinitionID { get { return balData.id; } }
		public string CollectorID { get { return balData.collectorsId; } }
		public int NextStarLevelDefinitionID { get { return balData.evolutionActorId; } }
		public int Stars { get { return balData.stars; } }
		public bool IsAvailable { get { return !balData.notAvailable; } }
		public int SellingPriceSoftCurrency { get { return balData.sellingPriceSoftCurrency; } }
		public EClassType ClassType { get; private set; }
		public EFactionType FactionType { get; private set; }
		public EAttackType AttackType { get; private set; }
		public ECategoryType Category { get; private set; }

		/// <summary>
		/// Looked up through localization on every read rather than cached.
		/// </summary>
		public string Name { get { return global::Core.Localization.Localize.Text(NameTextID); } }

		public string NameTextID { get; private set; }

		/// <summary>
		/// Empty for upgrade level 0, where the tier computes to 0.
		/// </summary>
		public string Rank { get { return RankTierID > 0 ? global::Core.Localization.Localize.Text(RankTextID) : string.Empty; } }

		public string RankTextID { get; private set; }

		public int RankTierID { get; private set; }

		public List<EquipmentSlotVO> EquipmentSlots { get; private set; }

		#endregion

		/// <summary>
		/// The constructor applies relic modifiers while the slot list is still empty, so modifiers
		/// are reapplied after the cloned slots are added.
		/// </summary>
		public ActorDataModel Clone()
		{
			var clone = new ActorDataModel(GetDataVO());
			for (int i = 0; i < EquipmentSlots.Count; i++)
			{
				EquipmentSlotVO ev = EquipmentSlots[i].Clone();
				clone.EquipmentSlots.Add(ev);
			}
			clone.ApplyAllRelicModifiers();
			return clone;
		}

		/// <summary>
		/// Captures levels, XP and upgrade points only; equipment slots are not part of the
		/// snapshot, and balancingData is passed through as the same reference.
		/// </summary>
		public ActorDataVO GetDataVO()
		{
			return new ActorDataVO
			{
				balancingData = balData,
				ServerID = ServerID,


				actorLevel = LevelLikeThingies[ELevelLikeThing.LEVEL].Level,
				actorXp = LevelLikeThingies[ELevelLikeThing.LEVEL].Xp,
				actorUpgradeLevel = LevelLikeThingies[ELevelLikeThing.UPGRADE].Level,
				actorUpgradeXp = LevelLikeThingies[ELevelLikeThing.UPGRADE].Xp,

				upgradePointHealthPoints = ActorStats[EActorStatType.Health].UpgradePoints,
				upgradePointAttack = ActorStats[EActorStatType.Attack].UpgradePoints,
				upgradePointDefense = ActorStats[EActorStatType.Defense].UpgradePoints,
				upgradePointInitiative = ActorStats[EActorStatType.Initiative].UpgradePoints,

				actorOverpowerLevel = LevelLikeThingies[ELevelLikeThing.OVERPOWER].Level,
				actorOverpowerXp = LevelLikeThingies[ELevelLikeThing.OVERPOWER].Xp,
			};
		}

		/// <summary>
		/// Slots are filled before the snapshot is applied, because the private UpdateData ends by
		/// applying relic modifiers from whatever slots are present. The slot objects are shared
		/// with the source model, not cloned.
		/// </summary>
		public void UpdateData(ActorDataModel newActorDataModel)
		{
			EquipmentSlots.Clear();
			for (int i = 0; i < newActorDataModel.EquipmentSlots.Count; i++)
			{
				this.EquipmentSlots.Add(newActorDataModel.EquipmentSlots[i]);
			}
			UpdateData(newActorDataModel.GetDataVO());
		}

		/// <summary>
		/// Order matters here. AttackType and the LEVEL track are set before UpdateStats, which
		/// reads both. Caps and thresholds are computed before relic modifiers are applied.
		/// </summary>
		private void UpdateData(ActorDataVO pData)
		{
			balData = pData.balancingData;

			ClassType = pData.balancingData.classType.ConvertClassType();
			FactionType = pData.balancingData.factionType.ConvertFactionType();
			AttackType = pData.balancingData.attackType.ConvertAttackType();
			Category = pData.balancingData.category.ConvertCategoryType();

			NameTextID = "character_" + CollectorID + "_name";
			// Five upgrade levels make one rank tier, rounded up: upgrade level 7 gives 7/5 = 1.4,
			// ceiled to tier 2 and text "character_rank_2"; levels 1 to 5 give tier 1.
			RankTextID = "character_rank_" + Mathf.CeilToInt((float)pData.actorUpgradeLevel / 5);
			RankTierID = Mathf.CeilToInt((float)pData.actorUpgradeLevel / 5);

			ServerID = pData.ServerID;
			LevelLikeThingies[ELevelLikeThing.LEVEL].Level = pData.actorLevel;
			LevelLikeThingies[ELevelLikeThing.LEVEL].Xp = pData.actorXp;
			LevelLikeThingies[ELevelLikeThing.UPGRADE].Level = pData.actorUpgradeLevel;
			LevelLikeThingies[ELevelLikeThing.UPGRADE].Xp = pData.actorUpgradeXp;

			LevelLikeThingies[ELevelLikeThing.OVERPOWER].Level = pData.actorOverpowerLevel;
			LevelLikeThingies[ELevelLikeThing.OVERPOWER].Xp = pData.actorOverpowerXp;

			UpdateStats(
				pData.upgradePointHealthPoints,
				pData.upgradePointAttack,
				pData.upgradePointDefense,
				pData.upgradePointInitiative);

			RefreshStatsAndLevels(false);
			ApplyAllRelicModifiers();

			if (OnDataUpdated != null)
			{
				OnDataUpdated.Invoke();
			}
		}

		/// <summary>
		/// Only entries whose id is "health", "attack" or "defense" are used; the continue in the
		/// default branch skips any other id and moves on to the next entry. Each stat gets the
		/// current actor level.
		/// </summary>
		private void UpdateStats(int pHealthUpgradePoints, int pAttackUpgradePoints, int pDefenseUpgradePoints, int pInitiativeUpgradePoints)
		{
			List<BalancingCombatBaseValue> bcbvs = balData.CombatBaseValues;
			for (int i = 0; i < bcbvs.Count; i++)
			{
				BalancingCombatBaseValue bcbv = bcbvs[i];
				ActorStatByLevelVO asblvo = new ActorStatByLevelVO();
				asblvo.BaseValue = bcbv;
				asblvo.ActorLevel = LevelLikeThingies[ELevelLikeThing.LEVEL].Level;
				switch (bcbv.id)
				{
					case "health":
						asblvo.Type = EActorStatType.Health;
						asblvo.UpgradePoints = pHealthUpgradePoints;
						break;
					case "attack":
						asblvo.Type = EActorStatType.Attack;
						asblvo.UpgradePoints = pAttackUpgradePoints;
						asblvo.AttackType = this.AttackType;
						break;
					case "defense":
						asblvo.Type = EActorStatType.Defense;
						asblvo.UpgradePoints = pDefenseUpgradePoints;
						break;
					default:
						continue;
				}
				ActorStats[asblvo.Type].UpdateData(asblvo);
			}
			// Initiative is not read from CombatBaseValues; it comes from balData.initiative, with
			// no actor level attached.
			ActorStatVO asvo = new ActorStatVO();
			asvo.Type = EActorStatType.Initiative;
			asvo.BaseValue = balData.initiative;
			asvo.UpgradePoints = pInitiativeUpgradePoints;
			ActorStats[asvo.Type].UpdateData(asvo);
		}

		/// <summary>
		/// Appends a new slot for the server-side slot rather than filling an existing one.
		/// </summary>
		public void EquipRelic(EquipmentItemVO pItem, EquipmentSlot pServerRelicSlot)
		{
			this.EquipmentSlots.Add(new EquipmentSlotVO(pServerRelicSlot, pItem));
			ApplyAllRelicModifiers();
			if (OnDataUpdated != null)
			{
				OnDataUpdated.Invoke();
			}
		}

		/// <summary>
		/// When the slot type does not match, the item is not placed, but modifiers are still
		/// reapplied and OnDataUpdated still fires. IsItemMatchType only checks the upper bound, so
		/// slotIndex must not be negative.
		/// </summary>
		public void EquipRelic(EquipmentItemVO item, int slotIndex)
		{
			if (IsItemMatchType(slotIndex, item.GetSlotType))
			{
				EquipmentSlotVO equipmentSlotVO = this.EquipmentSlots[slotIndex];
				equipmentSlotVO.EquipmentItem = item;
			}

			ApplyAllRelicModifiers();
			if (OnDataUpdated != null)
			{
				OnDataUpdated.Invoke();
			}
		}

		/// <summary>
		/// Matches by reference and clears every slot holding that item; the slots stay in the
		/// list, now empty.
		/// </summary>
		public void UnequipRelic(EquipmentItemVO item)
		{
			for (int i = 0; i < EquipmentSlots.Count; i++)
			{
				if (EquipmentSlots[i].EquipmentItem == item)
				{
					EquipmentSlots[i].EquipmentItem = null;
				}
			}

			ApplyAllRelicModifiers();
			if (OnDataUpdated != null)
			{
				OnDataUpdated.Invoke();
			}
		}

		public void OnRelicLeveledUp()
		{
			ApplyAllRelicModifiers();
			if (OnDataUpdated != null)
			{
				OnDataUpdated.Invoke();
			}
		}

		/// <summary>
		/// Requires an exact slot-type match, so unlike IsItemMatchType it does not accept alltype
		/// slots. Returns the first match; the index is -1 when it returns false.
		/// </summary>
		public bool HasEmptySlot(EquipmentItemVO pItem, out int pAvailableSlotIndex)
		{
			pAvailableSlotIndex = -1;

			for (int i = 0; i < EquipmentSlots.Count; i++)
			{
				if (EquipmentSlots[i].EquipmentSlotType == pItem.GetSlotType && EquipmentSlots[i].EquipmentItem == null)
				{
					pAvailableSlotIndex = i;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// An alltype slot accepts any item. An index at or past Count returns false.
		/// </summary>
		public bool IsItemMatchType(int index, EquipmentSlotType itemSlotType)
		{
			if (index < EquipmentSlots.Count)
			{
				if (EquipmentSlots[index].EquipmentSlotType == EquipmentSlotType.alltype)
				{
					return true;
				}
				else
				{
					EquipmentSlotType equipmentSlotType = EquipmentSlots[index].EquipmentSlotType;
					return equipmentSlotType == itemSlotType;
				}
			}
			return false;
		}

		public bool IsSlotEmpty(int index)
		{
			if (index < EquipmentSlots.Count)
			{
				return EquipmentSlots[index].EquipmentItem == null;
			}
			else
			{
				return false;
			}
		}
		public EquipmentItemVO GetItemFromSlot(int index)
		{
			if (index < EquipmentSlots.Count)
			{
				return EquipmentSlots[index].EquipmentItem;
			}
			else
			{
				return null;
			}
		}

		public bool HasComplexEquipmentStat
		{
			get
			{
				for (int i = 0; i < EquipmentSlots.Count; i++)
				{
					if (EquipmentSlots[i].EquipmentItem != null && EquipmentSlots[i].EquipmentItem.GetComplexEquipmentStats.Count > 0)
					{
						return true;
					}
				}

				return false;
			}
		}

		public List<EquipmentItemVO> EquipmentWithComplexStats
		{
			get
			{
				List<EquipmentItemVO> result = new List<EquipmentItemVO>();
				for (int i = 0; i < EquipmentSlots.Count; i++)
				{
					if (EquipmentSlots[i].EquipmentItem != null && EquipmentSlots[i].EquipmentItem.GetComplexEquipmentStats.Count > 0)
					{
						result.Add(EquipmentSlots[i].EquipmentItem);
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Rebuilds the modifier list from all equipped items on every call. When nothing is
		/// equipped, CombatHelper is skipped, but every stat still receives the list, which is then
		/// empty.
		/// </summary>
		private void ApplyAllRelicModifiers()
		{
			List<SkillModifier> modifiers = new List<SkillModifier>();
			List <EquipmentItemVO> equippedItems = new List<EquipmentItemVO>();
			for (int i = 0; i < EquipmentSlots.Count; i++)
			{
				EquipmentSlotVO slot = EquipmentSlots[i];
				EquipmentItemVO item = slot.EquipmentItem;
				if (item != null)
				{
					equippedItems.Add(item);
				}
			}
			if (equippedItems.Count > 0)
				CombatHelper.CollectEquipmentModifiers(AttackType, equippedItems,ref modifiers);

			ActorStats[EActorStatType.Health].ApplyRelicModifiers(modifiers);
			ActorStats[EActorStatType.Attack].ApplyRelicModifiers(modifiers);
			ActorStats[EActorStatType.Defense].ApplyRelicModifiers(modifiers);
			ActorStats[EActorStatType.Initiative].ApplyRelicModifiers(modifiers);
		}

		/// <summary>
		/// The gate checks the LEVEL track for any pType, so UPGRADE or OVERPOWER XP is also
		/// dropped once the main level is capped. Example: level 10 with 70 XP, award 10: the total
		/// of 80 reaches 73, giving level 11 with 7 left over. The next threshold, 85, stops the
		/// loop, and Xp becomes 7.
		/// </summary>
		public void AwardXp(ELevelLikeThing pType, int pAmount)
		{
			if (!CanLevelUp())
			{
				return;
			}

			LevelLikeThing lvl = LevelLikeThingies[pType];
			OnGainedXpVO eventVO = new OnGainedXpVO();
			eventVO.Type = pType;
			eventVO.OldLevel = lvl.Level;

			int overflow = (lvl.Xp + pAmount);
			// Each pass calls RefreshStatsAndLevels, which recomputes XpForLevelUp for the next
			// pass. At MaxLevel the level stays put, but the threshold is still subtracted from
			// the overflow.
			while (overflow >= lvl.XpForLevelUp)
			{
				if (lvl.Level < lvl.MaxLevel)
				{
					lvl.Level++;
				}
				overflow -= lvl.XpForLevelUp;
				RefreshStatsAndLevels(true);
			}

			lvl.Xp = overflow;
			eventVO.NewLevel = lvl.Level;
			eventVO.NewXp = lvl.Xp;
			eventVO.NextLevelXp = lvl.XpForLevelUp;
			if (OnGainedXp != null)
			{
				this.OnGainedXp(eventVO);
			}
		}

		/// <summary>
		/// Caps derive from Stars. With 3 stars and overpower level 1: overpower max 3, upgrade max
		/// 15, level max 3*10 + 1*5 = 35. Overpower is refreshed first because the level cap reads
		/// its level. The overpower threshold uses the next level, while the upgrade threshold uses
		/// the current one.
		/// </summary>
		private void RefreshStatsAndLevels(bool pHasLevelChanged)
		{
			int actorLevel;

			LevelLikeThingies[ELevelLikeThing.OVERPOWER].MaxLevel = this.Stars;
			LevelLikeThingies[ELevelLikeThing.OVERPOWER].XpForLevelUp = GetRequiredXpForTranscendenceLevel(LevelLikeThingies[ELevelLikeThing.OVERPOWER].Level + 1);

			LevelLikeThingies[ELevelLikeThing.UPGRADE].MaxLevel = this.Stars * 5;
			LevelLikeThingies[ELevelLikeThing.UPGRADE].XpForLevelUp = GetRequiredXpForUpgradeLevel(LevelLikeThingies[ELevelLikeThing.UPGRADE].Level);

			LevelLikeThingies[ELevelLikeThing.LEVEL].MaxLevel = _getMaxLevelForLevel();
			actorLevel = LevelLikeThingies[ELevelLikeThing.LEVEL].Level;
			// Example for level 10: 0.5 * (100 + 30 + 16) = 73; level 1 needs 10.
			if (actorLevel <= 30)
			{
				// xp = 0.5 * x^2 + 1.5 * x + 8				

				LevelLikeThingies[ELevelLikeThing.LEVEL].XpForLevelUp =
				Mathf.RoundToInt(0.5f * (Mathf.Pow(actorLevel, 2) + 3 * actorLevel + 16f));
			}
			else if (actorLevel <= 40)
			{
				// Example for level 35: 800 + 12^2.45, about 800 + 440.5, which rounds to about
				// 1241.
				LevelLikeThingies[ELevelLikeThing.LEVEL].XpForLevelUp =
				Mathf.RoundToInt(800f + Mathf.Pow((actorLevel - 30) * 2.4f, (float)2.45));
			}
			else if (actorLevel <= 50)
			{
				// This band starts from 2000 but still measures from level 30: level 41 gives 2000
				// + 15.95^2.35, about 2671.
				LevelLikeThingies[ELevelLikeThing.LEVEL].XpForLevelUp =
				Mathf.RoundToInt(2000f + Mathf.Pow((actorLevel - 30) * 1.45f, (float)2.35));
			}
			else if (actorLevel <= 60)
			{
				// Level 51 gives 800 + 31.71^2.35, about 4173.
				LevelLikeThingies[ELevelLikeThing.LEVEL].XpForLevelUp =
				Mathf.RoundToInt(800f + Mathf.Pow((actorLevel - 30) * 1.51f, (float)2.35));
			}
			else
			{
				// The base here is measured from level 60, and (actorLevel - 60) * 3 is integer
				// math before Pow: level 61 gives 5999 + 3^2.455, about 6014.
				LevelLikeThingies[ELevelLikeThing.LEVEL].XpForLevelUp =
				Mathf.RoundToInt(5999f + Mathf.Pow((actorLevel - 60) * 3, 2.455f));
			}

			// Stat objects are told the new actor level only on a real level change; snapshot
			// loads pass the level in through UpdateStats instead.
			if (pHasLevelChanged)
			{

				ActorStats[EActorStatType.Health].UpdateActorLevel(actorLevel);
				ActorStats[EActorStatType.Attack].UpdateActorLevel(actorLevel);
				ActorStats[EActorStatType.Defense].UpdateActorLevel(actorLevel);
				ActorStats[EActorStatType.Initiative].UpdateActorLevel(actorLevel);
			}
		}

		public int GetRequiredXpForUpgradeLevel(int level)
		{
			// Level 0 needs 42; level 1 needs 42 + 2.50625^2.29199, about 42 + 8.2, so 50.
			return Mathf.RoundToInt(42f + Mathf.Pow(2.50625f * level, 2.29199f));
		}

		public int GetRequiredXpForTranscendenceLevel(int level)
		{
			return fusionsBalancingModel.CalculateTranscendenceRequirement(level);
		}

		/// <summary>
		/// With pUseOverpower false, this gives the base cap before overpower bonuses, which the
		/// chaos merge and promote checks compare against.
		/// </summary>
		private int _getMaxLevelForLevel(bool pUseOverpower = true)
		{
			if (pUseOverpower)
			{
				return this.Stars * 10 + LevelLikeThingies[ELevelLikeThing.OVERPOWER].Level * 5;
			}
			else
			{
				return this.Stars * 10;
			}
		}

		/// <summary>
		/// Leaves Xp untouched. Raising OVERPOWER this way also lifts the LEVEL cap in the refresh
		/// that follows.
		/// </summary>
		public void SetToMaxLevel(ELevelLikeThing Type)
		{
			LevelLikeThingies[Type].Level = LevelLikeThingies[Type].MaxLevel;
			RefreshStatsAndLevels(true);
		}

		public int GetLevel(ELevelLikeThing pType)
		{
			return LevelLikeThingies[pType].Level;
		}

		public int GetMaxLevel(ELevelLikeThing pType)
		{
			return LevelLikeThingies[pType].MaxLevel;
		}

		public int GetXpForLevelUp(ELevelLikeThing pType)
		{
			return LevelLikeThingies[pType].XpForLevelUp;
		}

		public int GetXp(ELevelLikeThing pType)
		{
			return LevelLikeThingies[pType].Xp;
		}

		public int GetUpgradePoints(EActorStatType pType)
		{
			return ActorStats[pType].UpgradePoints;
		}

		public void SetUpgradePoints(EActorStatType pType, int points)
		{
			ActorStats[pType].SetUpgradePoint(points);
			if (OnDataUpdated != null)
			{
				OnDataUpdated.Invoke();
			}
		}

		public int GetTotalStatValue(EActorStatType pType)
		{
			return ActorStats[pType].totalValue;
		}

		public int GetBaseStatValue(EActorStatType pType)
		{
			return ActorStats[pType].baseValue;
		}

		public int GetUpgradeStatValue(EActorStatType pType)
		{
			return ActorStats[pType].upgradeValue;
		}

		public int GetRelicStatValue(EActorStatType pType)
		{
			return ActorStats[pType].relicValue;
		}

		/// <summary>
		/// Upgrade level 7 with points 2, 2, 1 and 0 leaves 2. The result goes negative if more
		/// points are assigned than upgrade levels exist.
		/// </summary>
		public int GetUnspentPoints()
		{
			return
			GetLevel(ELevelLikeThing.UPGRADE) -
			GetUpgradePoints(EActorStatType.Health) -
			GetUpgradePoints(EActorStatType.Attack) -
			GetUpgradePoints(EActorStatType.Defense) -
			GetUpgradePoints(EActorStatType.Initiative);
		}

		public bool CanLevelUp()
		{
			return GetLevel(ELevelLikeThing.LEVEL) < GetMaxLevel(ELevelLikeThing.LEVEL);
		}

		/// <summary>
		/// True while either the upgrade track or the overpower track is below its cap.
		/// </summary>
		public bool CanUpgrade()
		{
			return GetLevel(ELevelLikeThing.UPGRADE) < GetMaxLevel(ELevelLikeThing.UPGRADE) ||
				GetLevel(ELevelLikeThing.OVERPOWER) < GetMaxLevel(ELevelLikeThing.OVERPOWER);
		}

		public bool CanChaosMerge()
		{
			// Compares against the cap without the overpower bonus, so 3 stars needs level 30,
			// even if overpower has raised the real cap.
			return GetLevel(ELevelLikeThing.LEVEL) >= _getMaxLevelForLevel(false) && Stars < ActorConst.MAX_STAR_RATING;
		}

		public bool IsChaosMergeMaxed()
		{
			return Stars >= ActorConst.MAX_STAR_RATING;
		}

		/// <summary>
		/// A positive evolution id is required. Elementals may promote at any level; other factions
		/// need the base cap from stars alone.
		/// </summary>
		public bool CanPromote()
		{
			if (NextStarLevelDefinitionID <= 0)
			{
				return false;
			}

			if (FactionType == EFactionType.Elementals)
			{
				return true;
			}
			else
			{
				return GetLevel(ELevelLikeThing.LEVEL) >= _getMaxLevelForLevel(false);
			}
		}

		public bool IsPromotionMaxed()
		{
			return NextStarLevelDefinitionID <= 0;
		}

		public override string ToString()
		{
			return base.ToString() + " :: ServerID = " + ServerID + " :: CollectorID = " + CollectorID + " :: Name = " + Name;
		}

		/// <summary>
		/// Any attack type other than Physical maps to MagicalAttack. Values not listed fall
		/// through to Invalid.
		/// </summary>
		public static EStatType Convert(EActorStatType pActorStat, EAttackType pAttackType)
		{
			switch (pActorStat)
			{
				case EActorStatType.Health:
					return EStatType.MaxHealth;
				case EActorStatType.Attack:
					if (pAttackType == EAttackType.Physical)
					{
						return EStatType.PhysicalAttack;
					}
					else
					{
						return EStatType.MagicalAttack;
					}

				case EActorStatType.Defense:
					return EStatType.Defense;

				case EActorStatType.Initiative:
					return EStatType.Initiative;
			}
			return EStatType.Invalid;
		}
	}
}
