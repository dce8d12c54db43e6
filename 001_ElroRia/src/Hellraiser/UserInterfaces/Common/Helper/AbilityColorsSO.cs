namespace ElroRia.Hellraiser.UserInterfaces.Common.Helper
{
    using UnityEngine;
    
    using ElroRia.Hellraiser.Balancing.Enums;

    
    /// <summary>
    /// Helper script to provide colors for certain ability icons.
    /// </summary>
    public class AbilityColorsSO : ScriptableObject
    {
        // for the header in the inspector
        [Header("Ability Icons")]
        public Color BaseAbilityColor;
        /// <summary>
        /// All five colours are set per asset in the inspector. An unset field stays transparent
        /// black, since Color defaults to all zero.
        /// </summary>
        public Color UnlockedAbilityColor;
        public Color MaxedAbilityColor;
        public Color LockedAbilityColor;
        public Color UnknownAbilityColor;
    }
}
