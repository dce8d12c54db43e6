namespace ElroRia.Hellraiser.UserInterfaces.Common.Helper
{
    using UnityEngine;

    /// <summary>
    /// Helper script to provide colors for certain icons.
    /// </summary>
    public class IconColorsSO : ScriptableObject
    {
        // for the header in the inspector
        [Header("Character & Relic Icons")]
        public Color standardLevelColor;
        /// <summary>
        /// Plain public fields so the inspector edits them. Renaming one loses the value stored in
        /// existing assets.
        /// </summary>
        public Color maxLevelColor;
        public Color standardFusionColor;
        public Color maxFusionColor;
    }
}
