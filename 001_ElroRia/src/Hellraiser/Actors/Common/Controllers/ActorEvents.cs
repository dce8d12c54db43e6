/*
 * Gathers the per-actor event hooks for turns, deaths, revives, damage, readiness and skill use.
 * Other code subscribes to the public events, and the matching Trigger method raises one with the
 * given arguments. Each Trigger checks for null first, because raising an event with no
 * subscribers would throw a NullReferenceException, so a Trigger call with no listeners does
 * nothing. Clear detaches the subscribers of all fourteen events at once.
 */
using System;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
    public class ActorEvents
    {
        public void TriggerTurnStart()
        {
            if (OnBeforeTurn != null) OnBeforeTurn();
        }

        public void TriggerTurnEnd()
        {
            if (OnAfterTurn != null) OnAfterTurn();
        }

        public event Action OnBeforeTurn;
        public event Action OnAfterTurn;
        public event Action OnEnemyDeath;
        public event Action OnAllyDeath;
        /// <summary>
        /// Arguments are the actor that died and then the killer, in the order TriggerDeath
        /// receives them.
        /// </summary>
        public event Action<ActorController, ActorController> OnDeath;
        public event Action<ActorController> OnRevive;
        public event Action<ActorController> OnReviveChancePassed;
        public event Action OnTakeDamage;
        public event Action<ActorController> OnReadyToFight;
        public event Action<ActorController> OnCantUseSkill;
        public event Action OnSurvivor;
        /// <summary>
        /// Arguments are the caster, the ESkillAssignment value, the skill's own cooldown and the
        /// global cooldown, in the order TriggerOnBeforeSkill passes them.
        /// </summary>
        public event Action<ActorController, ESkillAssignment, float, float> OnBeforeSkill;
        public event Action<ActorController, ESkillAssignment> OnAfterSkill;
        /// <summary>
        /// The float is the new cooldown for the given caster and ESkillAssignment, as handed to
        /// TriggerOnUpdateSkillCooldown.
        /// </summary>
        public event Action<ActorController, ESkillAssignment, float> OnUpdateSkillCooldown;

        public void TriggerEnemyDeathEvent()
        {
            if (OnEnemyDeath != null) OnEnemyDeath();
        }

        public void TriggerAllyDeathEvent()
        {
            if (OnAllyDeath != null) OnAllyDeath();
        }

        public void TriggerDeath(ActorController pDeadBody, ActorController pKiller)
        {
            if (OnDeath != null) OnDeath(pDeadBody, pKiller);
        }

        public void TriggerOnRevive(ActorController pActor)
        {
            if (OnRevive != null) OnRevive(pActor);
        }

        public void TriggerOnReviveChancePassed(ActorController pActor)
        {
            if (OnReviveChancePassed != null) OnReviveChancePassed(pActor);
        }

        public void TriggerTakeDamage()
        {
            if (OnTakeDamage != null) OnTakeDamage();
        }

        public void TriggerReadyToFight(ActorController pActor)
        {
            if (OnReadyToFight != null) OnReadyToFight(pActor);
        }

        public void TriggerCantUseSkill(ActorController pActor)
        {
            if (OnCantUseSkill != null) OnCantUseSkill(pActor);
        }

        public void TriggerOnSurvivorEvent()
        {
            if (OnSurvivor != null) OnSurvivor();
        }

        public void TriggerOnBeforeSkill(ActorController pCaster, ESkillAssignment pSkillAssignment, float pSkillCooldown, float pGlobalCooldown)
        {
            if (OnBeforeSkill != null) OnBeforeSkill(pCaster, pSkillAssignment, pSkillCooldown, pGlobalCooldown);
        }

        public void TriggerOnAfterSkill(ActorController pCaster, ESkillAssignment pSkillAssignment)
        {
            if (OnAfterSkill != null) OnAfterSkill(pCaster, pSkillAssignment);
        }

        public void TriggerOnUpdateSkillCooldown(ActorController pCaster, ESkillAssignment pSkillAssignment, float pNewCooldown)
        {
            if (OnUpdateSkillCooldown != null) OnUpdateSkillCooldown(pCaster, pSkillAssignment, pNewCooldown);
        }

        /// <summary>
        /// Sets all fourteen event fields to null, which removes every handler without needing
        /// references to them. Inside the declaring class an event can be assigned directly, which
        /// is what makes this possible. After this, every Trigger call is a no-op until new
        /// handlers subscribe.
        /// </summary>
        public void Clear()
        {
            OnBeforeTurn = null;
            OnAfterTurn = null;
            OnEnemyDeath = null;
            OnAllyDeath = null;
            OnDeath = null;
            OnRevive = null;
            OnReviveChancePassed = null;
            OnTakeDamage = null;
            OnReadyToFight = null;
            OnSurvivor = null;
            OnBeforeSkill = null;
            OnAfterSkill = null;
            OnUpdateSkillCooldown = null;
            OnCantUseSkill = null;
        }
    }
}
