/*
 * Lists skill kinds; Default is zero and so the implicit default value.
 */
namespace ElroRia.Hellraiser.Combat.Enums
{ 
 public enum ESkillType
 {
  Default,
  Heal,
  Attack,
  Buff,
  Revive,
  Debuff,
  SelfHeal
 }
}
