/*
 * Groups an actor's combat-stat notifications: a stat-update delegate plus signals raised after a
 * skill modifier is applied or removed.
 */
using System;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Actors.Common.Callbacks {
    public class CombatStatsCallbacks {
        /// <summary>
        /// A plain delegate field that stays null until assigned, whereas the signals below are
        /// created with the object.
        /// </summary>
        public Action<EStatType, bool> OnStatUpdate;

        public Signal<SkillModifier> OnPostSkillModifierApplied = new Signal<SkillModifier>();
        public Signal<SkillModifier> OnPostSkillModifierRemoved = new Signal<SkillModifier>();
    }
}
