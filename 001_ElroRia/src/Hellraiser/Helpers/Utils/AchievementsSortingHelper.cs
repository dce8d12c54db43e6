using ElroRia.Hellraiser.Quests.Models;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    /// <summary>
    /// Comparisons for achievements; a negative result puts x first.
    /// </summary>
    public static class AchievementsSortingHelper
    {
        /// <summary>
        /// The achievement closest to completion first (CurrentCount / MaxCount, a max of zero or
        /// less counting as done); on equal progress, the one with more rewards (pipe-separated
        /// LootGachaIds) first.
        /// </summary>
        public static int ByProgressAndRewardAmount(ActiveQuestVO x, ActiveQuestVO y)
        {
            int progressOrder = GetProgress(y).CompareTo(GetProgress(x));
            if (progressOrder != 0)
            {
                return progressOrder;
            }
            return GetRewardAmount(y) - GetRewardAmount(x);
        }

        private static float GetProgress(ActiveQuestVO achievement)
        {
            return achievement.MaxCount > 0 ? (float)achievement.CurrentCount / achievement.MaxCount : 1f;
        }

        private static int GetRewardAmount(ActiveQuestVO achievement)
        {
            return string.IsNullOrEmpty(achievement.LootGachaIds) ? 0 : achievement.LootGachaIds.Split('|').Length;
        }
    }
}
