using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;
using Random = System.Random;

namespace ElroRia.Hellraiser.Combat.Controllers
{
	/// <summary>
	/// Picks one skill for a wave. It gathers at most one candidate per type, thins them by coin
	/// flips, then applies priority: revive first, else an 80% chance of heal or buff, else attack.
	/// </summary>
	public class DefaultAutoSkillSelector : IAutoSkillSelector
	{
		public EAutoSkillSelectorType Type;
		SkillDatabase skillDatabase;

		/// <summary>
		/// Scratch list shared by every Check method. Each one clears it first.
		/// </summary>
		private List<TriggerSkillVO> SkillList_TEMP = new List<TriggerSkillVO>();		
		private Dictionary<ESkillType, TriggerSkillVO> selectSkillTempSkillListByType = new Dictionary<ESkillType, TriggerSkillVO>();

		public DefaultAutoSkillSelector(SkillDatabase pSkillDatabase)
		{
			skillDatabase = pSkillDatabase;
		}

		public TriggerSkillVO Select(CombatWave pWave)
		{
			TriggerSkillVO skill = null;
			// The dictionary is instance state, so only one Select may run at a time. It is
			// cleared at the start and at the end.
			this.selectSkillTempSkillListByType.Clear();

			skill = CheckRevive(pWave);
			if (skill != null)
				this.selectSkillTempSkillListByType.Add(ESkillType.Revive, skill);

			skill = CheckHeal(pWave);
			if (skill != null)
				this.selectSkillTempSkillListByType.Add(ESkillType.Heal, skill);

			skill = CheckSelfHeal(pWave);
			if (skill != null)
				this.selectSkillTempSkillListByType.Add(ESkillType.SelfHeal, skill);

			//Halbiere die Wahrscheinlichkeit der Healskills
			if (this.selectSkillTempSkillListByType.Count > 1)
			{
				// This runs whenever more than one candidate exists, Revive included. Removing an
				// absent type does nothing, so with Revive and Heal, Heal is dropped half the
				// time.
				ESkillType type = (EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(2) < 1) ? ESkillType.Heal : ESkillType.SelfHeal;
				this.selectSkillTempSkillListByType.Remove(type);
			}
			
			skill = CheckBuff(pWave);
			if (skill != null)
				this.selectSkillTempSkillListByType.Add(ESkillType.Buff, skill);

			//Halbiere die Wahrscheinlichkeit der Buffskills
			if (this.selectSkillTempSkillListByType.Count > 1)
			{
				// The coin drops either the remaining heal type or Buff. If neither heal type is
				// present and Heal is drawn, nothing is removed.
				ESkillType healType = ESkillType.Heal;
				if (this.selectSkillTempSkillListByType.ContainsKey(ESkillType.SelfHeal))
				{
					healType = ESkillType.SelfHeal;
				}

				ESkillType type = (EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(2) < 1) ? healType : ESkillType.Buff;
				this.selectSkillTempSkillListByType.Remove(type);
			}

			skill = CheckAttack(pWave);
			if (skill != null)
				this.selectSkillTempSkillListByType.Add(ESkillType.Attack, skill);

			//Wenn aus einem der CombatWaves nur ein Skill gefunden wird, nutze den Skill
			if (this.selectSkillTempSkillListByType.Count == 1)
			{
				// A single candidate is used whatever its type.
				skill = this.selectSkillTempSkillListByType.Values.ElementAt(0);
			}
			//Wenn es mehrere Moeglichkeiten gibt, waehle eine der folgenden
			else if (selectSkillTempSkillListByType.Count > 1)
			{
				ESkillType type = ESkillType.Default;
				if (selectSkillTempSkillListByType.ContainsKey(ESkillType.Revive))
				{
					type = ESkillType.Revive;
				}
				else if (selectSkillTempSkillListByType.ContainsKey(ESkillType.Heal) || selectSkillTempSkillListByType.ContainsKey(ESkillType.SelfHeal) || selectSkillTempSkillListByType.ContainsKey(ESkillType.Buff))
				{
					// With NextInt(100), values 0 to 79 (80 of 100) pick heal or buff. The other
					// 20 fall through to Attack.
					float random = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(100);
					if (random < 80)
					{
						//Hat die KI Healskill?
						if (selectSkillTempSkillListByType.ContainsKey(ESkillType.Heal) || selectSkillTempSkillListByType.ContainsKey(ESkillType.SelfHeal))
						{
							// At most one heal type is still present after the first coin flip.
							type = selectSkillTempSkillListByType.ContainsKey(ESkillType.Heal) ? ESkillType.Heal : ESkillType.SelfHeal;
						}
						else
						{
							type = ESkillType.Buff;
						}
					}
				}

				//Suche Attackskill
				if (type == ESkillType.Default)
				{
					type = ESkillType.Attack;
				}

				skill = selectSkillTempSkillListByType[type];
			}

			this.selectSkillTempSkillListByType.Clear();

			return skill;
		}
		

		//Hole den ersten TriggerSkillVO an HealSkill aus der CombatWave falls einer gefunden wird
		private TriggerSkillVO CheckHeal(CombatWave pWave)
		{
			this.SkillList_TEMP.Clear();

			#region CASE1: Suche Heal-Skills und lege sie in eine neue List (temp)
			//Überprüfe ob von 3 einer weniger als 50% leben hat
			bool found = false;
			// Heal is considered only if some living actor is below half health, e.g. 49 of 100.
			// Dead actors are ignored.
			for (int ii = 0; ii < pWave.Slots.Count; ii++)
			{
				SlotVO slotVO = pWave.Slots[ii];
				float actorHealth = slotVO.Actor.Health;
				float actorMaxHealth = slotVO.Actor.MaxHealth;

				if (slotVO.Actor.IsAlive && actorHealth < actorMaxHealth * 0.5)
				{
					found = true;
					break;
				}
			}

			//Wenn kein Held unterhalb der 50% ist sollten keine HealSkills ausgewählt werden, koennte aber auch wichtig sein falls neue Combatter nachkommen
			if (found == false) 
				return null;


			//Hole nur die Skills die vom typ=HealSkill sind in eine neue ListtyHealSkill
			if (TryToFindActiveSkills(pWave, ESkillType.Heal, ref this.SkillList_TEMP))
				//Check nur die Heal-Skills

			#endregion

			#region Wähle ein zufälligen Heal-Skill aus falls ein HealSkill zurückgegeben wird

			//Wenn wir also eine temporäre Liste an Heal-Skills haben
			if (this.SkillList_TEMP.Count > 0)
			{
				//Dann wähle einen zufälligen aus
				int randomIndex = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(this.SkillList_TEMP.Count);

				return this.SkillList_TEMP[randomIndex];
			}

			#endregion

			return null;
		}

		//Hole den ersten TriggerSkillVO an SelfHealSkill aus der CombatWave falls einer gefunden wird
		private TriggerSkillVO CheckSelfHeal(CombatWave pWave)
		{
			this.SkillList_TEMP.Clear();

			#region CASE1: Suche SelfHeal-Skills und lege sie in eine neue List (temp)
			//Überprüfe ob von 3 einer weniger als 50% leben hat
			for (int ii = 0; ii < pWave.Slots.Count; ii++)
			{
				SlotVO slotVO = pWave.Slots[ii];
				float actorHealth = slotVO.Actor.Health;
				float actorMaxHealth = slotVO.Actor.MaxHealth;

				// Self-heal is considered only for actors that can use skills and are themselves
				// below half health. Only the Skill1 and Skill2 slots are checked.
				if (slotVO.Actor.CanUseSkills() && actorHealth < actorMaxHealth * 0.50)
				{
					ActorController actor = slotVO.Actor;

					SkillDescription skillDescription;

					ESkillAssignment[] targetSkillAssignmentCases = new[] {ESkillAssignment.Skill1, ESkillAssignment.Skill2};

					for (int jj = 0; jj < targetSkillAssignmentCases.Length; jj++)
					{
						if (actor.GetSkillDescription(targetSkillAssignmentCases[jj], out skillDescription))
						{
							// The skill type is read from the database entry instead of through
							// GetAvailableActiveSkill as the other checks do.
							BasicSkillInfo skillInfo = skillDatabase.GetSimpleSkillListDescriptionByID(skillDescription.SkillId.ID);
							if (skillInfo.skillType == ESkillType.SelfHeal)
							{
								this.SkillList_TEMP.Add(new TriggerSkillVO(slotVO.SlotTypeId.SlotID, targetSkillAssignmentCases[jj]));
							}
						}
					}
				}
			}
			#endregion

			#region Wähle ein zufälligen SelfHeal-Skill aus falls ein SelfHealSkill zurückgegeben wird

			//Wenn wir also eine temporäre Liste an Heal-Skills haben
			if (this.SkillList_TEMP.Count > 0)
			{
				//Dann wähle einen zufälligen aus
				int randomIndex = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(this.SkillList_TEMP.Count);

				return this.SkillList_TEMP[randomIndex];
			}
			#endregion

			return null;
		}

		//falls man buffen will
		private TriggerSkillVO CheckBuff(CombatWave pWave)
		{
			this.SkillList_TEMP.Clear();

			#region CASE1: Suche Buff-Skills und lege sie in eine neue List (temp)
			//Falls Actor runtimebuffsupportsport hat
			if (TryToFindActiveSkills(pWave, ESkillType.Buff, ref this.SkillList_TEMP))
			{
				// The list is walked backwards so RemoveAt does not skip the following entry.
				for (int ii = this.SkillList_TEMP.Count - 1; ii >= 0; ii--)
				{
					TriggerSkillVO tempSkillVO = this.SkillList_TEMP[ii];

					ActorController actor = pWave.GetActor(tempSkillVO.SlotID);

					// Buffs the actor cannot activate right now are dropped.
					if (actor.CanActivateSkillMode(actor.skillCollection[tempSkillVO.SkillAssignment].SkillId) == false)
						this.SkillList_TEMP.RemoveAt(ii);
				}
			}
			#endregion

			#region Wähle ein zufälligen Buff-Skill aus falls ein BuffSkill zurückgegeben wird

			//Wenn wir also eine temporäre Liste an Buff-Skills haben
			if (this.SkillList_TEMP.Count > 0)
			{
				//Dann wähle einen zufälligen aus
				int randomIndex = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(this.SkillList_TEMP.Count);

				return this.SkillList_TEMP[randomIndex];
			}

			#endregion

			return null;
		}

		//Hole den ersten TriggerSkillVO an AttackSkill aus der CombatWave falls einer gefunden wird
		private TriggerSkillVO CheckAttack(CombatWave pWave)
		{
			this.SkillList_TEMP.Clear();

			#region CASE1: Suche Attack-Skills und lege sie in eine neue List (temp)
			//Hat ein Member der CombatWave einen bewegungsbedingten Attack-Skill, so nutze diesen
			if (TryToFindActiveSkills(pWave, ESkillType.Attack, ref this.SkillList_TEMP))
			{
				#region Wähle ein zufälligen Attack-Skill aus falls ein AttackSkill zurückgegeben wird
				//Wenn wir also eine temporäre Liste an Attack-Skills haben
				//Dann wähle einen zufälligen aus
				int randomIndex = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(this.SkillList_TEMP.Count);
				// TryToFindActiveSkills returns true only after adding at least one entry, so
				// NextInt gets a bound of at least 1.
				return this.SkillList_TEMP[randomIndex];
				#endregion
			}
			#endregion

			return null;
		}

		//Suche TriggerSkillVO an ReviveSkill aus der CombatWave
		private TriggerSkillVO CheckRevive(CombatWave pWave)
		{
			this.SkillList_TEMP.Clear();

			#region CASE1: Suche Revive-Skills und lege sie in eine neue List (temp)
			//Überprüfe ob eines der SlotMember tot ist
			bool found = false;
			for (int ii = 0; ii < pWave.Slots.Count; ii++)
			{
				SlotVO slotVO = pWave.Slots[ii];
				// Revive is considered only if some slot holds a dead actor.
				if (slotVO.Actor.IsAlive == false)
				{
					found = true;
					break;
				}
			}

			//Wenn kein Held tot ist sollten keine ReviveSkills ausgewählt werden, koennte aber auch wichtig sein falls neue Combatter nachkommen
			if (found == false)
			{
				return null;
			}

			//Hole nur die Skills die vom typ=ReviveSkill sind in eine neue List
			if (TryToFindActiveSkills(pWave, ESkillType.Revive, ref this.SkillList_TEMP))
				//Check nur die Revive-Skills
			#endregion

			#region Wähle ein zufälligen Revive-Skill aus falls ein ReviveSkill zurückgegeben wird

			//Wenn wir also eine temporäre Liste an Revive-Skills haben
			if (this.SkillList_TEMP.Count > 0)
			{
				//Dann wähle einen zufälligen aus
				int randomIndex = EvmeTro.RockyCore.Random.NewSimpleRandom.NextInt(this.SkillList_TEMP.Count);

				return this.SkillList_TEMP[randomIndex];
			}

			#endregion

			return null;
		}

		#region TOOLS
		//Geht die CombatWave durch und Prueft ob sie einen Skill auslösen kann, falls true wird ein Skill anhand von TriggerSkillVO returned
		private bool TryToFindActiveSkills(CombatWave pWave, ESkillType type, ref List<TriggerSkillVO> pList)
		{
			// Appends to pList without clearing it, so callers clear the scratch list first. Every
			// available active skill of the type on each skill-capable actor becomes a candidate.
			bool found = false;
			for (int ii = 0; ii < pWave.Slots.Count; ii++)
			{
				SlotVO slotVO = pWave.Slots[ii];

				if (slotVO.Actor.CanUseSkills())
				{
					ActorController actor = slotVO.Actor;

					List<ESkillAssignment> types = actor.GetAvailableActiveSkill(type);
						
						for (int jj = 0; jj < types.Count; jj++)
						{
							pList.Add(new TriggerSkillVO(slotVO.SlotTypeId.SlotID, types[jj]));
							found = true;
						}
				}
			}

			return found;
		}

		#endregion
	}
}
