/*
 * Snapshot of the fighting pit state from the server: opponents, current tier, tier and daily
 * countdowns, refresh cost, player ranking and any rewards earned.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog
{
    public class FightingPitDialogVO : IViewPropertiesVO
    {
        public FightingPitDialogVO(List<PvpOpponent> opponents, int cost, float tierRefreshTimeLeft, int tierID, RewardViewVO rewards, float dailyTierRefreshTimeLeft, int playerRanking)
        {
            PvPOpponents = opponents;
            RefreshCost = cost;
            // Seconds left before the current tier ends. The dialog's countdown and skip cost are
            // based on this value.
            TierRefreshTimeLeft = tierRefreshTimeLeft; // refresh time for current tier
            TierID = tierID;
            Rewards = rewards;
            DailyTierRefreshTimeLeft = dailyTierRefreshTimeLeft;
            PlayerRanking = playerRanking;
        }

        public int RefreshCost { get; private set; }

        public float TierRefreshTimeLeft { get; private set; }

        public float DailyTierRefreshTimeLeft { get; private set; }

        public List<PvpOpponent> PvPOpponents { get; private set; }

        /// <summary>
        /// This is the only property with a public setter, so it can be changed after construction.
        /// </summary>
        public int TierID { get; set; }
        /// <summary>
        /// Null when the snapshot carries no earned rewards. The dialog then skips the reward
        /// popup.
        /// </summary>
        public RewardViewVO Rewards { get; private set; }
        public int PlayerRanking { get; private set; }
    }
}
