/*
 * Lists the kinds of data a transition can carry, such as guest name and level.
 */
namespace ElroRia.Hellraiser.Levels.Transition.Enums
{
 public enum ETransitionDataType
 {
   Default,
   GuestName,
   GuestId,
   GuestLvl
 }
}
