using System.Collections.Generic;
using QuabeTo.CommandSystem.DataProviders;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.SkillSystem.Effects
{
	/// <summary>
	/// An effect that changes the target's combat stats: each ApplySkillModifier adds one
	/// SkillModifier under skillIDProvider. Cancel takes them off again; Disable takes them off and
	/// Enable puts them back.
	/// </summary>
	public abstract class BaseSkillModifierEffect : BaseEffect
	{
		/// <summary>
		/// The id the stat modifiers are stored and removed under; the skill's id unless set.
		/// </summary>
		public string skillIDProvider;

		private readonly List<SkillModifier> appliedModifiers = new List<SkillModifier>();
		private bool disabled;

		public override void Init(IDataProvider pData)
		{
			base.Init(pData);
			if (string.IsNullOrEmpty(skillIDProvider) && pData.Has<SkillID>())
			{
				skillIDProvider = pData.Get<SkillID>().ID;
			}
		}

		protected void ApplySkillModifier(EStatType pType, float pValue, EquipmentStatType pApplicationType)
		{
			var modifier = new SkillModifier(pType, skillIDProvider, pValue, pApplicationType);
			appliedModifiers.Add(modifier);
			if (!disabled)
			{
				target.CombatStats.ApplyModifier(modifier, false);
			}
		}

		public override void Enable()
		{
			if (!disabled) return;
			disabled = false;
			for (int i = 0; i < appliedModifiers.Count; i++)
			{
				target.CombatStats.ApplyModifier(appliedModifiers[i], false);
			}
		}

		public override void Disable()
		{
			if (disabled) return;
			disabled = true;
			for (int i = 0; i < appliedModifiers.Count; i++)
			{
				target.CombatStats.RemoveModifier(appliedModifiers[i], false);
			}
		}

		public override void Cancel()
		{
			if (!disabled)
			{
				for (int i = 0; i < appliedModifiers.Count; i++)
				{
					target.CombatStats.RemoveModifier(appliedModifiers[i], false);
				}
			}
			appliedModifiers.Clear();
			disabled = false;
			base.Cancel();
		}
	}
}
