/*
 * Carries the data for the division-change popup: division ID, dominance-point bounds and whether
 * it was a promotion. A null MaxDominancePoints means no upper bound, which the popup shows as the
 * minimum followed by +. Unlike the other values, MaxDominancePoints also has a public setter.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    public class PvpRankingNewDivisionPopupVO : IViewPropertiesVO {
        public IViewController PreviousView { get; private set; }

        public int DivisionID { get; private set; }

        public int MinDominancePoints { get; private set; }

        public bool IsLeaguePromoted { get; private set; }

        public int? MaxDominancePoints { get; set; }

        public PvpRankingNewDivisionPopupVO (int pDivisionID, int pMinDominancePoints, int? pMaxDominancePoints, bool pIsLeaguePromoted)
        {
            DivisionID = pDivisionID;
            MinDominancePoints = pMinDominancePoints;
            MaxDominancePoints = pMaxDominancePoints;
            IsLeaguePromoted = pIsLeaguePromoted;
        }
    }
}
