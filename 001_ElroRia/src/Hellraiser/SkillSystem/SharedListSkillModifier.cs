/*
 * Holds skill modifier records and lets a list of them be shared as a Behavior Designer variable.
 * SkillModifier stores the stat, application type, source ID and value, with an IsActive flag that
 * is the only field settable after construction.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.SkillSystem
{
    [Serializable]
    public class SharedListSkillModifier : SharedVariable<List<SkillModifier>>
    {
        /// <summary>
        /// Wraps the given list reference in a new shared variable; the list itself is not copied,
        /// so later changes show through both.
        /// </summary>
        public static implicit operator SharedListSkillModifier(List<SkillModifier> value)
        {
            var result = new SharedListSkillModifier();
            result.mValue = value;
            return result;
        }
    }

    /// <summary>
    /// Modifier record whose SkillIDProvider is what StatFloat.Remove matches on.
    /// </summary>
    public class SkillModifier
    {
        public EStatType Type {get; private set;}
        public EquipmentStatType ApplicationType {get; private set;}
        public string SkillIDProvider {get; private set;}
        public float Value {get;private set;}

        /// <summary>
        /// Starts true in the constructor; StatFloat skips inactive modifiers when totalling.
        /// </summary>
        public bool IsActive {get;set;}

        public SkillModifier(EStatType type, string skillIdProvider, float value, EquipmentStatType pApplicationType)
        {
            Type = type;
            SkillIDProvider = skillIdProvider;
            Value = value;
            ApplicationType = pApplicationType;
            IsActive = true;
        }
        
        /// <summary>
        /// Debug text listing every field of the modifier.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " :: Type = " + Type + " :: SkillIDProvider = " + SkillIDProvider + " :: ApplicationType = " + ApplicationType + " :: Value = " + Value + " :: IsActive = " + IsActive;
        }

        /// <summary>
        /// Short label such as "[INACTIVE]Type | Value (10%) SkillIDProvider (id)&lt;/color&gt;":
        /// the prefix appears only when inactive, the percent sign only for percentage modifiers,
        /// and the string ends with a closing color tag.
        /// </summary>
        public string ToSmallString()
        {
            var inactiveString = IsActive ? string.Empty : "[INACTIVE]";
            var percentString = ApplicationType == EquipmentStatType.percentage ? "%" : string.Empty;
            return inactiveString + Type + " | Value (" + Value + percentString + ") SkillIDProvider (" + SkillIDProvider + ")</color>";
        }
    }
}
