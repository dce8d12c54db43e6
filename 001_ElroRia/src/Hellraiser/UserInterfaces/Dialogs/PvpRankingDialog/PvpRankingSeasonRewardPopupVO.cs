using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    /// <summary>
    /// Data for the season-end reward popup: the rewards, the season's final rating, the rating
    /// carried over into the next season, the final rank and the sub-division.
    /// </summary>
    public class PvpRankingSeasonRewardPopupVO : IViewPropertiesVO {
        public IViewController PreviousView { get; private set; }

        public ConsolidatedRewardVO Rewards { get; private set; }

        public int RankingELO { get; private set; }

        public int CarryOverELO { get; private set; }

        public int Rank { get; private set; }

        public int SubDivisionID { get; private set; }

        public PvpRankingSeasonRewardPopupVO (ConsolidatedRewardVO pRewards, int pRankingELO, int pCarryOverELO, int pRank, int pSubDivisionID)
        {
            Rewards = pRewards;
            RankingELO = pRankingELO;
            CarryOverELO = pCarryOverELO;
            Rank = pRank;
            SubDivisionID = pSubDivisionID;
        }
    }
}
