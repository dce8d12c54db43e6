/*
 * Carries the state of one combat action: the actor, both sides' waves, the combat center, the
 * skill slot and type, optional forced slot targets, and the commands and attacked actors it
 * collects. It also caches one crit/block modifier per target. GetCritBlockModifier reads that
 * cache and falls back to CalculateCritBlock, which asks CombatFormulas and stores the result.
 * Complete fires OnComplete with the token itself, and Dispose empties the cache and the
 * attacked-actors list.
 */
using System;
using QuabeTo.CommandSystem.Commands;
using UnityEngine;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.Combat.VOs;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.Controllers
{
    public class CombatToken : IDisposable
    {
        public CombatFormulas Formulas;

        public CombatToken(
            CombatFormulas pCombatFormulas,
            Vector3 pCombatCenter,
            ActorController pActor,
            CombatWave pFriends,
            CombatWave pEnemies,
            EActionType actionType,
            ESkillAssignment pSkillAssignment,
            ESkillType pSkillType,
            List<int> pForcedSlotTargets = null)
        {
            Attacker = pActor;
            Friends = pFriends;
            Enemies = pEnemies;
            Formulas = pCombatFormulas;
            CombatCenter = pCombatCenter;
            SkillAssignment = pSkillAssignment;
            SkillType = pSkillType;
            // Stays null when no slot list is passed, so readers must handle null.
            ForcedTargets = pForcedSlotTargets;
            ActiveGameCommands = new List<GameCommand>();
            OnComplete = new Signal<CombatToken>();
            ActionType = actionType;
            AttackedActors = new List<ActorController>();
            critBlockkMultipliers = new Dictionary<ActorController, float>(); // init, bis man jedem Target einen md zuweist
        }


        public CombatWave Friends { get; private set; }
        public CombatWave Enemies { get; private set; }
        public ActorController Attacker { get; set; }
        public Vector3 CombatCenter { get; set; }
        public ESkillAssignment SkillAssignment { get; set; }
        public EActionType ActionType { get; private set; }
        public ESkillType SkillType { get; private set; }
        public List<int> ForcedTargets { get; set; }
        public Signal<CombatToken> OnComplete { get; set; }
        public List<ActorController> AttackedActors { get; set; }
        /// <summary>
        /// Holds at most one modifier per target; a later calculation for the same target replaces
        /// the earlier one.
        /// </summary>
        private Dictionary<ActorController, float> critBlockkMultipliers { get; set; }
        public List<GameCommand> ActiveGameCommands { get; set; }


        /// <summary>
        /// Always recomputes through Formulas, even for a target already cached, and overwrites the
        /// stored value.
        /// </summary>
        public float CalculateCritBlock(ActorController pTarget, ESkillAssignment skillAssignment)
        {
            float md = Formulas.ResolveCritBlock(Attacker, pTarget, skillAssignment);
            AddCritBlockModifier(pTarget, md);
            return md;
        }

        /// <summary>
        /// Inserts or overwrites, so a duplicate target never throws.
        /// </summary>
        public void AddCritBlockModifier(ActorController pTarget, float pModifier)
        {
            if (critBlockkMultipliers.ContainsKey(pTarget))
            {
                critBlockkMultipliers[pTarget] = pModifier;
            }
            else
            {
                critBlockkMultipliers.Add(pTarget, pModifier);
            }
        }

        /// <summary>
        /// Gibt den Crit/Block-Modifikator für das pTarget zurück und berechnet ihn, falls noch keiner vorhanden ist.
        /// </summary>
        public float GetCritBlockModifier(ActorController pTarget, ESkillAssignment pSkillAssignment)
        {
            // The cached value is returned whatever pSkillAssignment is, so the first assignment
            // used for a target fixes its modifier for this token.
            if (critBlockkMultipliers.ContainsKey(pTarget))
            {
                return critBlockkMultipliers[pTarget];
            }

            return CalculateCritBlock(pTarget, pSkillAssignment);
        }


        public void Complete()
        {
            // Listeners receive this token as their argument.
            OnComplete.Dispatch(this);
        }

        public void Dispose()
        {
            // ActiveGameCommands and the listeners on OnComplete are left untouched.
            critBlockkMultipliers.Clear();
            AttackedActors.Clear();
            GC.SuppressFinalize(this);
        }
    }
}
