/*
 * Declares the balancing enums for attack, category, class and faction types, each with explicit
 * integer values.
 */
namespace ElroRia.Hellraiser.Balancing.Enums
{
 /// <summary>
 /// Zero is Invalid here, so a default-initialized field of this type reads as Invalid.
 /// </summary>
 public enum EAttackType
 {
   Invalid = 0,
   Physical = 1,
   Magical = 2
 }

 public enum ECategoryType
 {
   Normal = 0,
   Infernals = 1,
   SpiritSkull = 2,
   EquipmentSlotType = 3
 }

 public enum EClassType
 {
   Invalid = 0,
   Offensive = 1,
   Defensive = 2,
   Magic = 3,
   Support = 4,
   Universal = 5,
   Universal_Offensive = 6
 }

 public enum EFactionType
 {
   Invalid = 0,
   Nature = 1,
   Human = 2,
   Vampire = 3,
   Corrupted = 4,
   Undead = 5,
   Demon = 6,
   Elementals = 7
 }
}
