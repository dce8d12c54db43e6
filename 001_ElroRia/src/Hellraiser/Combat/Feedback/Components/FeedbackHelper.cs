/*
 * Maps a feedback effect type to the name of the child transform on an actor where its text popup
 * should appear; TextPopupCommand searches the actor for that name.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Combat.Feedback.Components
{
    public static class FeedbackHelper
    {
        public const string ONELINE_ANCHOR_NAME = "TextPopup";

        public static string GetAnchorName(EFeedbackEffectType type)
        {
            switch (type)
            {
                case EFeedbackEffectType.Default:
                case EFeedbackEffectType.ExtraAttack:
                case EFeedbackEffectType.RetaliationAttack:
                case EFeedbackEffectType.Blinded:
                case EFeedbackEffectType.Silenced:
                case EFeedbackEffectType.Stunned:
                case EFeedbackEffectType.DebuffImmune:
                case EFeedbackEffectType.Prey:
                case EFeedbackEffectType.Frozen:
                    return "TextPopup_Action";
                case EFeedbackEffectType.SimpleDamage:
                case EFeedbackEffectType.CriticalDamage:
                case EFeedbackEffectType.BlockDamage:
                    return "TextPopup_DealDamage";
                case EFeedbackEffectType.LevelUp:
                case EFeedbackEffectType.Revived:
                    return "TextPopup_LevelUp";
                // Any unlisted type, such as Heal, logs an error and returns string.Empty.
                default:
                    LoggerUtil.LogError(LoggerTags.CombatFeedback, "Can't find text popup anchor for type: " + type);
                    return string.Empty;
            }
        }
    }
}
