/*
 * Inspector-filled tables that map character classes, factions, upgrade ranks and equipment slots
 * to icons and colours, plus single entries for Infernals and spirit skulls. Each lookup scans its
 * array from the start and returns the first matching entry, falling back to white for colours and
 * null for sprites and names. Display names are built at read time by passing a key that ends in
 * the enum name or ID to Localize.Text. CurrencyHelper builds inline-icon key strings from
 * currency ids and fetches currency sprites from an IconFactory resolved through Things.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Common.Helper
{
    using System;
    
    using global::Core.Localization;
    
    using UnityEngine;
    using UnityEngine.Serialization;
    
    using ElroRia.Hellraiser.Account.VOs;
    using ElroRia.Hellraiser.Balancing.Enums;
    using ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.Hellraiser.Common.Factories;
    using ElroRia.Hellraiser.Localization.Helpers;
    using ElroRia.Hellraiser.Net.Generated;
    using ElroRia.SimpleLogger;

    
    public class ClassInformationSO : ScriptableObject
    {
        [Header("Class Infos")]
        public CharacterClassInfo[] ClassInfos;
        
        [Header("Family Infos")]
        public CharacterFamilyInfo[] FamilyInfos;

        [Header("Upgrade Rank Infos")]
        public CharacterUpgradeRankInfo[] CharacterRankInfos;

        [Header("Equipment Slot Infos")]
        public EquipmentSlotTypeInfo[] EquipmentSlotTypeInfos;

        [Header("Infernals Infos")]
        public InfernalsInfos InfenalsInfo;

        [Header("SpiritSkulls Infos")]
        public SpiritSkullsInfo SpiritSkullsInfo;

        /// <summary>
        /// With duplicate class types, only the earliest entry is ever returned. An unlisted type
        /// yields Color.white.
        /// </summary>
        public Color GetColor(EClassType classType)
        {
            for (var index = 0; index < ClassInfos.Length; ++index)
            {
                if (ClassInfos[index].ClassType == classType)
                {
                    return ClassInfos[index].Color;
                }
            }
            
            return Color.white;
        }

        public Color GetColor(EquipmentSlotType slotType)
        {
            for (var index = 0; index < EquipmentSlotTypeInfos.Length; ++index)
            {
                if (EquipmentSlotTypeInfos[index].SlotType == slotType)
                {
                    return EquipmentSlotTypeInfos[index].Color;
                }
            }

            // Each component is 255/255 = 1, and the three-argument constructor sets alpha to 1,
            // so this is opaque white, matching the class-colour fallback.
            return new Color(255/255.0f, 255 / 255.0f, 255 / 255.0f);
        }
        
        public Sprite GetClassIcon(EClassType classType)
        {
            for (var i = 0; i < ClassInfos.Length; ++i)
            {
                if (ClassInfos[i].ClassType == classType)
                {
                    return ClassInfos[i].Icon;
                }
            }
            
            // Null rather than a default sprite, so callers must handle an unlisted class.
            return null;
        }

        public Sprite GetFamilyIcon(EFactionType factionType)
        {
            for (var i = 0; i < FamilyInfos.Length; ++i)
            {
                if (FamilyInfos[i].FactionType == factionType)
                {
                    return FamilyInfos[i].Icon;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Matches the exact integer. For example, GetRankIcon(3) returns the icon of the first
        /// entry whose RankTierID is 3.
        /// </summary>
        public Sprite GetRankIcon(int RankTierID)
        {
            for (var i = 0; i < CharacterRankInfos.Length; ++i)
            {
                if (CharacterRankInfos[i].RankTierID == RankTierID)
                {
                    return CharacterRankInfos[i].Icon;
                }
            }
            
            return null;
        }

        public Sprite GetEquipmentSlotIcon(EquipmentSlotType slotType)
        {
            for (var i = 0; i < EquipmentSlotTypeInfos.Length; ++i)
            {
                if (EquipmentSlotTypeInfos[i].SlotType == slotType)
                {
                    return EquipmentSlotTypeInfos[i].Icon;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Returns the entry's Name property, which localizes on every call and is not cached.
        /// </summary>
        public string GetClassName(EClassType classType)
        {
            for (var i = 0; i < ClassInfos.Length; ++i)
            {
                if (ClassInfos[i].ClassType == classType)
                {
                    return ClassInfos[i].Name;
                }
            }

            return null;
        }


        /// <summary>
        /// Static and independent of the asset's arrays. EClassType.Invalid maps to the
        /// spirit-skull key, and any value without a case returns string.Empty. For example, Magic
        /// gives "class_magic".
        /// </summary>
        public static string GetInLineName(EClassType classType)
        {
            var textId = string.Empty;

            switch (classType)
            {
                case EClassType.Invalid:
                    textId = "class_spiritskull";
                    break;
                case EClassType.Offensive:
                    textId = "class_offensive";
                    break;
                case EClassType.Defensive:
                    textId = "class_defensive";
                    break;
                case EClassType.Magic:
                    textId = "class_magic";
                    break;
                case EClassType.Support:
                    textId = "class_support";
                    break;
                case EClassType.Universal:
                    textId = "class_universal";
                    break;
                case EClassType.Universal_Offensive:
                    textId = "class_universal_offensive";
                    break;
            }

            return textId;
        }
    }

    /// <summary>
    /// FormerlySerializedAs lets Unity load values stored under the field names ClassIcon and
    /// ClassColor into Icon and Color.
    /// </summary>
    [Serializable]
    public abstract class BaseClassInfo
    {
        [FormerlySerializedAs("ClassIcon")]
        public Sprite Icon;
        [FormerlySerializedAs("ClassColor")]
        public Color Color;
        public ECategoryType Category;
    }

    [Serializable]
    public class CharacterClassInfo : BaseClassInfo
    {
        public EClassType ClassType;

        public string Name
        {
            // The enum's name is appended to the key, so Offensive gives
            // "char_class_name_Offensive".
            get { return Localize.Text("char_class_name_" + ClassType); }
        }
    }

    [Serializable]
    public class CharacterFamilyInfo : BaseClassInfo
    {
        public EFactionType FactionType;

        public string Name
        {
            // Faction enum names are appended the same way, under the family prefix.
            get { return Localize.Text("char_family_name_" + FactionType); }
        }
    }

    [Serializable]
    public class CharacterUpgradeRankInfo : BaseClassInfo
    {
        public int RankTierID;
    }

    [Serializable]
    public class InfernalsInfos : BaseClassInfo
    {
        public string Name
        {
            get { return Localize.Text("char_class_name_Infernals"); }
        }
    }

    [Serializable]
    public class SpiritSkullsInfo : BaseClassInfo
    {
        public string Name
        {
            get { return Localize.Text("char_class_name_spiritskull"); }
        }
    }
    
    [Serializable]
    public class EquipmentSlotTypeInfo : BaseClassInfo
    {
        public EquipmentSlotType SlotType;

        public string Name
        {
            // The slot enum's name is appended directly after "equipment_slot_type" with no
            // separator in between.
            get { return Localize.Text("equipment_slot_type" + SlotType); }
        }
    }

    /// <summary>
    /// With no access modifier this top-level class is internal. GetIconSprite is an extension
    /// method on Currency.
    /// </summary>
    static class CurrencyHelper
    {
        /// <summary>
        /// The inline icon names in LocalizationItems.json
        /// </summary>
        public static string GetInlineIconName(Currency curr)
        {
            
            // The Currency and CurrencyType overloads both forward to the int overload, so every
            // key has one format.
            return GetInlineIconName(curr.Id);
        }

        public static string GetInlineIconName(CurrencyType currencyType)
        {
            return GetInlineIconName((int)currencyType);
        }
        
        /// <summary>
        /// The inline icon names in LocalizationItems.json
        /// </summary>
        public static string GetInlineIconName(int currencyId)
        {
            // For example, currency id 2 gives "inline_icons_currency_2".
            return "inline_icons_currency_" + currencyId;
        }

        /// <summary>
        /// Only ADVENTURE_MODE is mapped. Any other energy type logs an error but still returns the
        /// adventure-mode key, so callers always receive a non-empty id.
        /// </summary>
        public static string GetEnergyInlineIconId(EnergyType energyType)
        {
            switch (energyType)
            {
                case EnergyType.ADVENTURE_MODE:
                    return "inline_icons_advModeEnergy";
                    
                default:
                    LoggerUtil.LogError(LoggerTags.UI, "Energy type not implemented: " + energyType);
                    return "inline_icons_advModeEnergy";
            }
            
        }

        public static Sprite GetIconSprite(this Currency pCurrency)
        {
            // The factory is resolved from Things on every call rather than being held by the
            // helper.
            IconFactory iconFactory = Things.Get<IconFactory>();
            return iconFactory.GetCurrencySprite(pCurrency.Id);
        }
    }
}
