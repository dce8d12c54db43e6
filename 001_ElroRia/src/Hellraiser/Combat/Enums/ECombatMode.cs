/*
 * Lists the combat modes; Default is zero and so the implicit value.
 */
namespace ElroRia.Hellraiser.Combat.Enums
{
 public enum ECombatMode
 {
   Default,
   PVE,
   PVP
 }
}
