using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    /// <summary>
    /// A character's skills as shipped in the "skills" bundle: for each star rating, one
    /// description per skill assignment.
    /// </summary>
    public class CharacterSkills : ScriptableObject
    {
        public List<CharacterSkillsByStars> SkillsByStars = new List<CharacterSkillsByStars>();

        /// <summary>
        /// Null when the character has no entry at this star rating, or none for the assignment.
        /// </summary>
        public SkillDescription GetSkillDescription(string pCollectorsId, int pStarRating, ESkillAssignment pType)
        {
            CharacterSkillsByStars entry = SkillsByStars.Find(e => e.CollectorsId == pCollectorsId && e.StarRating == pStarRating);
            return entry != null ? entry.Skills.Find(s => s.SkillAssignment == pType) : null;
        }
    }

    [Serializable]
    public class CharacterSkillsByStars
    {
        public string CollectorsId;
        public int StarRating;
        public List<SkillDescription> Skills = new List<SkillDescription>();
    }
}
