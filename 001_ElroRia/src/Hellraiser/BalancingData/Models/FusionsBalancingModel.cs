/*
 * Builds lookup tables from the fusion-related balancing data, keyed by star level, fusion points,
 * hero level or faction, and answers fusion, upgrade and transcendence queries from them.
 * ProcessNewData must run before any query, because every query reads the dictionaries or the
 * constants it fills. It clears and rebuilds them on each call. Lookups done through the
 * dictionary indexer throw KeyNotFoundException for a missing key. GetFusionSacrificeVO and
 * CalculateTranscendenceRequirement check for the key first and return null or -1 instead.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Balancing.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.BalancingData.Models
{
	public class FusionsBalancingModel : ABalancingModel
	{
		private BalancingConstants constants;

		private readonly Dictionary<int, BalancingFusion> fusions = new Dictionary<int, BalancingFusion>();
		private readonly Dictionary<int, BalancingFusionPointBonus> fusionPointBonuses = new Dictionary<int, BalancingFusionPointBonus>();
		private readonly Dictionary<int, BalancingFusionLevelBonus> fusionLevelBonuses = new Dictionary<int, BalancingFusionLevelBonus>();
		private readonly Dictionary<int, BalancingFusionConstant> fusionConstantsByStarLevel = new Dictionary<int, BalancingFusionConstant>();
		private readonly Dictionary<EFactionType, int> upgradeCurrenciesByFactionType = new Dictionary<EFactionType, int>();
		private readonly Dictionary<int, BalancingActorTranscendenceProgress> trancendenceProgresses = new Dictionary<int, BalancingActorTranscendenceProgress>();
		private readonly Dictionary<int, BalancingActorTranscendenceRequirement> trancendenceRequirements = new Dictionary<int, BalancingActorTranscendenceRequirement>();

		protected override void ProcessNewData ()
		{
			// Clearing first lets the model be refilled from new data. Dictionary.Add throws
			// ArgumentException on a duplicate key, so two rows with the same key in any table
			// stop processing partway.
			this.fusions.Clear();
			this.fusionPointBonuses.Clear();
			this.fusionLevelBonuses.Clear();
			this.fusionConstantsByStarLevel.Clear();
			this.upgradeCurrenciesByFactionType.Clear();
			this.trancendenceProgresses.Clear();
			this.trancendenceRequirements.Clear();

			this.constants = this.data.General.Constants;

			for (int i = 0; i < this.data.Fusions.Count; i++)
			{
				BalancingFusion fusion = this.data.Fusions[i];
				this.fusions.Add(fusion.stars, fusion);
			}

			for (int i = 0; i < this.data.FusionBonuses.FusionBonus.FusionPointBonus.Count; i++)
			{
				BalancingFusionPointBonus data = this.data.FusionBonuses.FusionBonus.FusionPointBonus[i];
				this.fusionPointBonuses.Add(data.points, data);
			}

			for (int i = 0; i < this.data.FusionBonuses.FusionBonus.FusionLevelBonus.Count; i++)
			{
				BalancingFusionLevelBonus data = this.data.FusionBonuses.FusionBonus.FusionLevelBonus[i];
				// Each level bonus row is expanded into one entry per level in its inclusive
				// range. For example, minLevel 1 and maxLevel 3 give keys 1, 2 and 3, all sharing
				// one row. Overlapping ranges throw on the shared level, and a row with minLevel
				// above maxLevel adds nothing.
				for (int j = data.minLevel; j <= data.maxLevel; j++)
				{
					this.fusionLevelBonuses.Add(j, data);
				}
			}

			for (int i = 0; i < this.data.FusionConstants.Count; i++)
			{
				BalancingFusionConstant data = this.data.FusionConstants[i];
				this.fusionConstantsByStarLevel.Add(data.stars, data);
			}

			for (int i = 0; i < this.data.ActorTranscendenceProgresses.Count; i++)
			{
				BalancingActorTranscendenceProgress data = this.data.ActorTranscendenceProgresses[i];
				this.trancendenceProgresses.Add(data.stars, data);
			}

			for (int i = 0; i < this.data.ActorTranscendenceRequirements.Count; i++)
			{
				BalancingActorTranscendenceRequirement data = this.data.ActorTranscendenceRequirements[i];
				this.trancendenceRequirements.Add(data.level, data);
			}

			for (int i = 0; i < this.data.ActorFamilyCurrencies.Count; i++)
			{
				// Faction IDs are converted to EFactionType so that GetFusionCost can find the
				// currency from the faction type its callers pass.
				this.upgradeCurrenciesByFactionType.Add(ProtoDataMapper.ConvertFactionType(this.data.ActorFamilyCurrencies[i].factionID), this.data.ActorFamilyCurrencies[i].currencyID);
			}
		}

		/// <summary>
		/// Returns a VO for the first sacrifice entry matching sacrificeStar under the fusion for
		/// star. Returns null if either is missing.
		/// </summary>
		public FusionSacrificeVO GetFusionSacrificeVO(int star, int sacrificeStar)
		{
			if (this.fusions.ContainsKey(star))
			{
				for (int i = 0; i < this.fusions[star].FusionSacrifice.Count; i++)
				{
					if (this.fusions[star].FusionSacrifice[i].stars == sacrificeStar)
					{
						FusionSacrificeVO vo = new FusionSacrificeVO(this.fusions[star].FusionSacrifice[i], star);
						return vo;
					}
				}
			}

			return null;
		}

		public Currency GetFusionCost(int star, EFactionType type)
		{
			// The cost amount comes from the star level and the currency from the faction. Both
			// lookups throw if there is no entry.
			BalancingFusionConstant fusionsC = this.fusionConstantsByStarLevel[star];
			return new Currency(this.upgradeCurrenciesByFactionType[type], fusionsC.fcCost);
		}

		public FusionCostVO GetFusionCostVO(int star, EFactionType type)
		{
			return new FusionCostVO(this.GetFusionCost(star, type));
		}

		/// <summary>
		/// Adds the sacrifice row's base bonusChance to the point bonus for the exact fusion point
		/// count and the level bonus for the sacrificed hero's level. For example, 10 + 5 + 3 = 18.
		/// Those two lookups need entries for exactly those values. The method returns 100 when
		/// there is no fusion or no matching sacrifice row.
		/// </summary>
		public int GetFailureBonusChance(int upgradeHeroStars, int sacrificeHeroStars, int sacrificeHeroFusionPoints, int sacrificeHeroLevel)
		{
			if (this.fusions.ContainsKey(upgradeHeroStars))
			{
				BalancingFusion fusion = this.fusions[upgradeHeroStars];
				for (int i = 0; i < fusion.FusionSacrifice.Count; i++)
				{
					BalancingFusionSacrifice sacrifice = fusion.FusionSacrifice[i];
					if (sacrifice.stars == sacrificeHeroStars)
					{
						int bonusChance = sacrifice.bonusChance;

						bonusChance += this.fusionPointBonuses[sacrificeHeroFusionPoints].amount;
						bonusChance += this.fusionLevelBonuses[sacrificeHeroLevel].amount;

						return bonusChance;
					}
				}
			}
			return 100;
		}

		public float CalculateUpgradeProgress(ActorDataModel targetHero, ActorDataModel hero)
		{
			// A pair with the same CollectorID gives no upgrade progress; CalculateTranscendence
			// handles that pair.
			if (targetHero.CollectorID == hero.CollectorID)
			{
				return 0;
			}

			BalancingFusionConstant fusionsC = this.fusionConstantsByStarLevel[hero.Stars];

			float value = fusionsC.upgradeProgressValue;

			// Progress scales with the hero's share of its max level. With base 100, a multiplier
			// of 50 and a hero at level 30 of 60, value = 100 × (1 + 0.5 × 0.5) = 125. A
			// same-faction bonus of 20 then gives 150. The float casts keep the level ratio from
			// truncating to zero.
			value *= 1f + (this.constants.upgradePercentLevelBonusMultiplier.value / 100f) * ((float)hero.GetLevel(ELevelLikeThing.LEVEL) / (float)hero.GetMaxLevel(ELevelLikeThing.LEVEL));

			if (targetHero.FactionType == hero.FactionType)
			{
				value *= 1f + (this.constants.upgradePercentBonusSameFamily.value / 100f);
			}

			// Truncates to a whole number even though the method returns float.
			return (int)value;
		}

		public float CalculateInstantUpgrade(ActorDataModel targetHero, ActorDataModel hero)
		{
			// An instant upgrade needs the same class and a different CollectorID.
			if (targetHero.ClassType != hero.ClassType || targetHero.CollectorID == hero.CollectorID)
			{
				return 0;
			}

			// Percent constants become fractions and are scaled back at the end. With base 10, a
			// higher-rank bonus of 5 and a reduction of 3 per star for a hero 2 stars below the
			// target: 0.10 + 0.05 − 0.06 = 0.09, returned as 9 unless the minimum percent is
			// higher.
			float value = this.constants.upgradeInstantBasePercent.value / 100f;

			if (hero.GetLevel(ELevelLikeThing.UPGRADE) > targetHero.GetLevel(ELevelLikeThing.UPGRADE))
			{
				value += this.constants.upgradeInstantHigherRankBonusPercent.value / 100f;
			}

			if (hero.Stars < targetHero.Stars)
			{
				value -= (this.constants.upgradeInstantReductionPercent.value / 100f) * (targetHero.Stars - hero.Stars);
			}

			value = Mathf.Max(value, this.constants.upgradeInstantMinPercent.value / 100f);

			return value * 100;
		}

		public float CalculateTranscendence(ActorDataModel targetHero, ActorDataModel hero)
		{
			bool sameFamily = targetHero.CollectorID == hero.CollectorID;
			if (!sameFamily)
			{
				return 0;
			}

			// Progress depends only on the sacrificed hero's star level. The lookup throws if that
			// star level has no row.
			float value = this.trancendenceProgresses[hero.Stars].progress;

			return value;
		}

		public int CalculateTranscendenceRequirement(int level)
		{
			// -1 marks a level that has no requirement row.
			int value = -1;
			if (this.trancendenceRequirements.ContainsKey(level))
			{
				value = this.trancendenceRequirements[level].overpowerRequirement;
			}

			return value;
		}

		public int GetSkillPointReassignCost(int numberOfReassignedPoints)
		{
			// The cost grows linearly, so reassigning 4 points at a constant of 25 costs 100.
			return this.constants.skillPointReassignCost.value * numberOfReassignedPoints;
		}
	}
}
