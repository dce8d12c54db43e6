/*
 * Serializable skill data: balancing entries that pair a lookup Id with a float Value, plus text
 * IDs for the target, cooldown and description lines.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.SkillSystem
{
    [Serializable]
    public class SkillBalancing
    {
        public string Id;
        public float Value;
    }

    [Serializable]
    public class SkillLocalization
    {
        public string targetTextID;
        public string cooldownTextID;
        public List<string> skillDescriptionIDs;
    }
}
