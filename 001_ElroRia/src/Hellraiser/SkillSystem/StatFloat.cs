/*
 * Computes a stat's value from a base value plus modifiers. Absolute modifiers are summed onto the
 * base, and percentage modifiers are summed and scale that result, clamped to a min and max. Every
 * change through the constructor, UpdateBaseValue, Apply, Remove or RemoveAll recomputes the
 * cached totals. Subclasses override CalculateTotalValue to change the formula.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
	public class StatFloat : IStatFloat
	{
		public EStatType type { get; protected set; }

		public float BaseValue { get; protected set; }
		public float ModifiersValue { get; protected set; }
		public float TotalValue { get; protected set; }

		/// <summary>
		/// Clamp bounds, defaulting to the full float range.
		/// </summary>
		protected float minValue, maxValue;
		
		/// <summary>
		/// Modifiers with absolute application type; the multiplicative list holds percentage ones.
		/// </summary>
		protected List<SkillModifier> additiveMods = new List<SkillModifier>();
		protected List<SkillModifier> multiplicativeMods = new List<SkillModifier>();

		public StatFloat(EStatType type, float baseVal, float pMinValue = float.MinValue, float pMaxValue = float.MaxValue)
		{
			this.type = type;
			BaseValue = baseVal;
			minValue = pMinValue;
			maxValue = pMaxValue;
			
			// Runs with empty modifier lists, so TotalValue starts as the clamped base value.
			Refresh();
		}

		public void UpdateBaseValue(float pValue)
		{
			BaseValue = pValue;
			Refresh();
		}

		/// <summary>
		/// The only place the totals are recomputed, so flipping a held modifier's IsActive takes
		/// effect at the next call that refreshes.
		/// </summary>
		private void Refresh()
		{
			var additiveTotal = 0f;
			var multiplicativeTotal = 0f;

			for (int i = 0; i < additiveMods.Count; i++)
			{
				var mod = additiveMods[i];

				if (!mod.IsActive)
					continue;

				additiveTotal += mod.Value;
			}
			
			for (int i = 0; i < multiplicativeMods.Count; i++)
			{
				var mod = multiplicativeMods[i];

				if (!mod.IsActive)
					continue;

				multiplicativeTotal += mod.Value;
			}

			CalculateTotalValue(additiveTotal, multiplicativeTotal);

			// Taken after CalculateTotalValue, so subclasses that reshape TotalValue also reshape
			// this difference.
			ModifiersValue = TotalValue - BaseValue;
		}

		public virtual void CalculateTotalValue(float additiveTotal, float multiplicativeTotal)
		{
			// Percentages are summed and not compounded: base 100, absolute +20 and percentages
			// +30 and +20 give 120 * 1.5 = 180, then clamping.
			TotalValue = Mathf.Clamp((BaseValue + additiveTotal) * (1 + multiplicativeTotal / 100), minValue, maxValue);
		}
		
		/// <summary>
		/// Any other application type is added to neither list, though the totals are still
		/// refreshed.
		/// </summary>
		public void Apply(SkillModifier mod, bool pIsEquipment)
		{
			switch (mod.ApplicationType)
			{
				case BalancingData.Models.Generated.EquipmentStatType.absolute:
					additiveMods.Add(mod);
					break;
				case BalancingData.Models.Generated.EquipmentStatType.percentage:
					multiplicativeMods.Add(mod);
					break;
			}
			
			Refresh();
		}
		
		/// <summary>
		/// Matches by SkillIDProvider, not by object, checking the absolute list first and then the
		/// percentage list. Only the first match is removed.
		/// </summary>
		public void Remove(SkillModifier mod, bool pIsEquipment)
		{
			if (!TryRemoveFromList(additiveMods, mod.SkillIDProvider))
			{
				TryRemoveFromList(multiplicativeMods, mod.SkillIDProvider);
			}

			Refresh();
		}

		/// <summary>
		/// Removes at most one entry, the earliest with the given provider ID, and reports whether
		/// it did.
		/// </summary>
		private bool TryRemoveFromList(List<SkillModifier> pModifiers, string pSkillIDProvider)
		{
			for (int i = 0; i < pModifiers.Count; i++)
			{
				if (pModifiers[i].SkillIDProvider == pSkillIDProvider)
				{
					pModifiers.RemoveAt(i);
					return true;
				}
			}

			return false;
		}
    
		/// <summary>
		/// Returns the removed modifiers, absolute ones first, and resets the total to the clamped
		/// base value.
		/// </summary>
		public List<SkillModifier> RemoveAll()
		{
			var list = new List<SkillModifier>();
			list.AddRange(additiveMods);
			list.AddRange(multiplicativeMods);
			additiveMods.Clear();
			multiplicativeMods.Clear();
			Refresh();
			return list;
		}

		/// <summary>
		/// Short labels for all modifiers, absolute ones first, including inactive ones.
		/// </summary>
		public List<string> GetAllModStrings()
		{
			var mods = new List<string>();

			for (int i = 0; i < additiveMods.Count; i++)
			{
				var mod = additiveMods[i];
				mods.Add(mod.ToSmallString());
			}

			for (int i = 0; i < multiplicativeMods.Count; i++)
			{
				var mod = multiplicativeMods[i];
				mods.Add(mod.ToSmallString());
			}

			return mods;
		}
	}
}
