using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    /// <summary>
    /// A class type's overpower skill descriptions as shipped in the "skills" bundle, one per
    /// physical overpower level (the logical level less 1).
    /// </summary>
    public class OverpowerSkills : ScriptableObject
    {
        public List<SkillDescription> Descriptions = new List<SkillDescription>();

        /// <summary>
        /// Null for a level outside the list.
        /// </summary>
        public SkillDescription GetDescription(int pPhysicalLevel)
        {
            return pPhysicalLevel >= 0 && pPhysicalLevel < Descriptions.Count ? Descriptions[pPhysicalLevel] : null;
        }
    }
}
