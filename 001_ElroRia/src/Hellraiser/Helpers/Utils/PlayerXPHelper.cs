using ElroRia.Hellraiser.BalancingData.Models;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class PlayerXPHelper
    {
        [Inject]
        public PlayerBalancingModel PlayerBalancingModel { get; set; }

        /// <summary>
        /// Returns the XP needed for the level after the given one. Returns -1 when that level is
        /// above the max, e.g. level 50 with max 50.
        /// </summary>
        public long GetXPForNextLevel(long currentPlayerLevel)
        {
            var playerMaxLevel = PlayerBalancingModel.MaxLevel();
            var nextPlayerLevel = currentPlayerLevel + 1;

            if (nextPlayerLevel > playerMaxLevel)
                return -1; // -1 signals that player is max level. XP needed for next level do not exist

            var neededPlayerXP = PlayerBalancingModel.GetXp(nextPlayerLevel);

            return neededPlayerXP;
        }
    }
}
