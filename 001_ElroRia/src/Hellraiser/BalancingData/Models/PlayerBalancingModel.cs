/*
 * Maps each player level to its XP figure from data.PlayerLevels and answers XP-per-level and
 * highest-level lookups; ProcessNewData must fill the map first.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class PlayerBalancingModel : ABalancingModel
    {
        private readonly Dictionary<long, long> xpThresholds = new Dictionary<long, long>();

        protected override void ProcessNewData()
        {
            xpThresholds.Clear();
            for (var i = 0; i < data.PlayerLevels.Count; i++)
            {
                var playerLevel = data.PlayerLevels[i];
                // Add throws ArgumentException if two rows share a level.
                xpThresholds.Add(playerLevel.level, playerLevel.xp);
            }
        }

        public long GetXp(long lvl)
        {
            if (xpThresholds.ContainsKey(lvl))
                return xpThresholds[lvl];

            // An unknown level logs an error and returns 1 instead of throwing.
            LoggerUtil.LogError( LoggerTags.BalancingData, "Can not find XP for level: " + lvl);
            return 1;
        }

        /// <summary>
        /// Largest level key, or 0 when no levels are loaded.
        /// </summary>
        public long MaxLevel()
        {
            var maxLvl = 0;
            foreach (var value in xpThresholds.Keys)
            {
                if (value > maxLvl)
                    maxLvl = (int) value;
            }
            return maxLvl;
        }
    }
}
