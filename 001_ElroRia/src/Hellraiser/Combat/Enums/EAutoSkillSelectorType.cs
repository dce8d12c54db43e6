/*
 * Names auto skill selector variants; Default is the only member.
 */
namespace ElroRia.Hellraiser.Combat.Enums
{
 public enum EAutoSkillSelectorType
 {
   Default
 }
}
