/*
 * Applies a stat modifier with a fixed value to one actor and records it in a shared list, then
 * succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Enums;
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime/Skills")]
	[TaskDescription("Apply SkillModifier to a specific skill with a value")]
	public class ForcedApplySkillModifier : BaseCombatAction 
	{
		[Inject]
		public CombatModel CombatModel { get; set; }

		public SharedListSkillModifier skillModifiersList;
		public EStatType statType;
		public EActorType actorType;
		public EquipmentStatType applicationType = EquipmentStatType.percentage;
		public int slotID;
		public float modifierValue;

		public override void OnStart()
		{
			base.OnStart ();

			var actor = CombatModel.GetActor(actorType, slotID);
			// The modifier's id joins actor type and slot, so a Hero in slot 2 gives the id Hero2;
			// two such tasks on the same actor produce the same id.
			var skillModifier = new SkillModifier(statType, string.Empty + actorType + slotID, modifierValue, applicationType);
			actor.CombatStats.ApplyModifier(skillModifier, false);

			// The shared list is created the first time a modifier is recorded.
			if(skillModifiersList.Value == null)
			{
				skillModifiersList.Value = new List<SkillModifier>();
			}

			skillModifiersList.Value.Add(skillModifier);

			currentStatus = TaskStatus.Success;
		}
	}
}
