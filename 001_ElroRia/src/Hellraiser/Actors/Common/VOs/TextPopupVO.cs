/*
 * Bundles an effect type, the Transform it belongs to and a text string, all fixed once built. A
 * caller either passes its own text, which is kept as is, or passes null and lets the constructor
 * fill Text with a key string chosen from the effect type, such as "combat_feedback_critDamage"
 * for CriticalDamage.
 */
using UnityEngine;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Actors.Common.VOs
{
    public class TextPopupVO
    {
        public EFeedbackEffectType EffectType { get; private set; }
        public Transform ActorParent { get; private set; }
        public string Text { get; private set; }

        public TextPopupVO(EFeedbackEffectType type, Transform actorTran, string text = null)
        {
            //text can be custom set, TextPopupController will check if they have Localization options
            EffectType = type;
            ActorParent = actorTran;
            // Only null triggers the lookup; an empty string passed in stays as the Text.
            if (text != null)
            {
                Text = text;
            }
            else //get TID mostly
            {
                Text = GetTextIdFromType(type);
            }

        }

        /// <summary>
        /// Each listed type has one fixed key, so the same type always gives the same string.
        /// </summary>
        private string GetTextIdFromType(EFeedbackEffectType type)
        {
            switch (type)
            {
                case EFeedbackEffectType.SimpleDamage:
                    return "combat_feedback_normalDamage";
                case EFeedbackEffectType.ExtraAttack:
                    return "combat_feedback_extraAttack";
                case EFeedbackEffectType.RetaliationAttack:
                    return "combat_feedback_retaliation";
                case EFeedbackEffectType.CriticalDamage:
                    return "combat_feedback_critDamage";
                case EFeedbackEffectType.BlockDamage:
                    return "combat_feedback_blockDamage";
                case EFeedbackEffectType.LevelUp:
                    return "combat_feedback_levelUp";
                case EFeedbackEffectType.Blinded:
                    return "combat_feedback_blinded";
                case EFeedbackEffectType.Silenced:
                    return "combat_feedback_silenced";
                case EFeedbackEffectType.Stunned:
                    return "combat_feedback_stunned";
                case EFeedbackEffectType.DebuffImmune:
                    return "combat_feedback_immune";
                case EFeedbackEffectType.Prey:
                    return "combat_feedback_prey";
                case EFeedbackEffectType.Revived:
                    return "combat_feedback_revived";
                case EFeedbackEffectType.Frozen:
                    return "combat_feedback_frozen";
                // Any enum value without a case here gives an empty Text rather than an error, so
                // each new type needs its own case to get a key.
                default:
                    return string.Empty;
            }
        }

    }
}
