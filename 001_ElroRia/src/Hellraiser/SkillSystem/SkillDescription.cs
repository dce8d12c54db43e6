using System;
using System.Collections.Generic;
using System.Globalization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    [Serializable]
    public class SkillDescription
    {
        public ESkillAssignment SkillAssignment;

        [SkillLink]
        public SkillID SkillId;

        public List<SkillBalancing> Balancing;
        public List<SkillLocalization> Localization;

        /// <summary>
        /// Resolution order: null or empty gives 1. A numeric string such as "2.5" gives 2.5,
        /// parsed with the invariant culture. Otherwise the first entry whose Id matches is used. No
        /// match also gives 1.
        /// </summary>
        public float GetBalancingValue(string balancingKey)
        {
            if (string.IsNullOrEmpty(balancingKey)) return 1f;

            float numValue;
            if (float.TryParse(balancingKey, NumberStyles.Float, CultureInfo.InvariantCulture, out numValue)) return numValue;

            for (var i = 0; i < Balancing.Count; i++)
            {
                var balancing = Balancing[i];
                if (balancing.Id.Equals(balancingKey))
                {
                    return balancing.Value;
                }
            }

            return 1f;
        }
    }
}
