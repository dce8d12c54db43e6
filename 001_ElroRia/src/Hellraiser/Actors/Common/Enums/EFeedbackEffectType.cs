/*
 * Lists the kinds of combat feedback effects, from damage variants and status effects to heals,
 * revives and level-ups; Default is zero.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
    public enum EFeedbackEffectType
    {
        Default,
        SimpleDamage,
        ExtraAttack,
        RetaliationAttack,
        CriticalDamage,
        BlockDamage,
        LevelUp,
        Blinded,
        Silenced,
        Stunned,
        DebuffImmune,
        Prey,
        Heal,
        ReflectDamage,
        Revived,
        Frozen
    }
}
