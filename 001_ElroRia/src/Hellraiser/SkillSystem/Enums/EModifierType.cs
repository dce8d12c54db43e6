/*
 * Classes modifiers as buff or debuff, with Invalid as the zero default.
 */
namespace ElroRia.Hellraiser.SkillSystem.Enums
{
  public enum EModifierType
  {
    Invalid     = 0,
    Buff        = 1,
    Debuff      = 2
  }
}
