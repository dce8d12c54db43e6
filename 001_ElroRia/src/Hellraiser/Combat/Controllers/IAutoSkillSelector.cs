/*
 * Defines a selector that picks a skill trigger for a combat wave.
 */
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.Combat.Controllers
{
 public interface IAutoSkillSelector
 {
   TriggerSkillVO Select(CombatWave pWave);
 }
}
