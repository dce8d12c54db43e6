/*
 * Lists formation placements plus Home, Win and Invalid; the implicit default is FullBack.
 */
namespace ElroRia.Hellraiser.Combat.Enums
{
 public enum EFormationType
 {
   FullBack,
   BalancedBack,
   BalancedFront,
   FullFront,
   Home,
   Win,
   Invalid
 }
}
