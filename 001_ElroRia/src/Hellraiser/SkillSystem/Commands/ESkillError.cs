/*
 * Lists skill error codes for internal use; NoValidTarget is the only member.
 */
namespace ElroRia.Hellraiser.SkillSystem.Commands
{
  internal enum ESkillError
  {
    NoValidTarget
  }
}
