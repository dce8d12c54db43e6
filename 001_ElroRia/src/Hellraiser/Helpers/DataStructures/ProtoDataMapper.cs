/*
 * Translates enum values from the generated balancing models and wire contracts into the client's
 * enums, and formation types in both directions. Most mappings are explicit switches, so a value
 * without a case falls back to a default instead of throwing: Invalid for most, Normal for
 * categories, and balancedFront when mapping back to the wire. The first four are extension
 * methods, called as pFactionType.ConvertFactionType().
 */
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Net.Generated;
using ProtoFormationType = ElroRia.Hellraiser.Net.Generated.CombatCommon.FormationType;

namespace ElroRia.Hellraiser.Helpers.DataStructures
{
 /// <summary>
 /// Maps the enums of the balancing data and of the wire contracts onto the client's own enums,
 /// by name.
 /// </summary>
 public static class ProtoDataMapper
 {
   public static EFactionType ConvertFactionType(this FactionType pFactionType)
   {
     switch (pFactionType)
     {
       case FactionType.human: return EFactionType.Human;
       // The wire name hellkind becomes the client's Demon.
       case FactionType.hellkind: return EFactionType.Demon;
       case FactionType.vampire: return EFactionType.Vampire;
       case FactionType.nature: return EFactionType.Nature;
       case FactionType.undead: return EFactionType.Undead;
       case FactionType.corrupted: return EFactionType.Corrupted;
       case FactionType.elementals: return EFactionType.Elementals;
     }
     return EFactionType.Invalid;
   }

   public static EClassType ConvertClassType(this ActorClassType pClassType)
   {
     switch (pClassType)
     {
       case ActorClassType.offensive: return EClassType.Offensive;
       case ActorClassType.defensive: return EClassType.Defensive;
       case ActorClassType.magic: return EClassType.Magic;
       case ActorClassType.support: return EClassType.Support;
       case ActorClassType.universal: return EClassType.Universal;
     }
     return EClassType.Invalid;
   }

   public static EAttackType ConvertAttackType(this AttackType pAttackType)
   {
     switch (pAttackType)
     {
       case AttackType.physical: return EAttackType.Physical;
       case AttackType.magical: return EAttackType.Magical;
     }
     return EAttackType.Invalid;
   }

   public static ECategoryType ConvertCategoryType(this ActorCategoryType pCategoryType)
   {
     switch (pCategoryType)
     {
       // The singular wire name infernal maps to the plural Infernals.
       case ActorCategoryType.infernal: return ECategoryType.Infernals;
       case ActorCategoryType.spiritSkull: return ECategoryType.SpiritSkull;
     }
     // Every other category, unknown values included, counts as Normal rather than Invalid.
     return ECategoryType.Normal;
   }

   /// <summary>
   /// The balancing slot types carry the names of the wire slot types, which start at 1.
   /// </summary>
   public static EquipmentSlotType ConvertEquipSlotType(SlotType pSlotType)
   {
     // Casts by number, not by name: SlotType value 0 becomes EquipmentSlotType 1, and value 2
     // becomes 3. This holds only while both enums list the same slots in the same order.
     return (EquipmentSlotType)((int)pSlotType + 1);
   }

   public static EFormationType FormationTypeFromProto(ProtoFormationType pFormationType)
   {
     switch (pFormationType)
     {
       case ProtoFormationType.fullBack: return EFormationType.FullBack;
       case ProtoFormationType.balancedBack: return EFormationType.BalancedBack;
       case ProtoFormationType.balancedFront: return EFormationType.BalancedFront;
       case ProtoFormationType.fullFront: return EFormationType.FullFront;
     }
     return EFormationType.Invalid;
   }

   public static ProtoFormationType FormationTypeToProto(EFormationType pFormationType)
   {
     switch (pFormationType)
     {
       case EFormationType.FullBack: return ProtoFormationType.fullBack;
       case EFormationType.BalancedBack: return ProtoFormationType.balancedBack;
       case EFormationType.FullFront: return ProtoFormationType.fullFront;
     }
     // BalancedFront lands here along with Invalid and any other value, so this method always
     // yields a defined wire formation.
     return ProtoFormationType.balancedFront;
   }
 }
}
