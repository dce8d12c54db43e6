/*
 * Serializable effect data tagged with the stat type it concerns.
 */
using ElroRia.Hellraiser.SkillSystem.Enums;
using System;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.VOs
{
    [Serializable]
    public class StatModifierEffectVO : EffectVO
    {
        public EStatType Type;
    }
}
