/*
 * Lists the effect kinds an action can have: none, damage or heal.
 */
namespace ElroRia.Hellraiser.Combat.Enums
{
 public enum EActionEffect
 {
   None,
   DamageEffect,
   HealEffect
 }
}
