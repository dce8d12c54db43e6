/*
 * Holds a member's eight point counters, each set by AllianceMemberVO.FromServer from the matching
 * server field, and a TotalPoints value derived from them.
 */
namespace ElroRia.Hellraiser.Account.VOs
{
    /// <summary>
    /// A member's alliance points of the season, by what earned them.
    /// </summary>
    public class AlliancePointsVO
    {
        public int CombinationPoints { get; set; }

        public int EvolutionPoints { get; set; }

        public int FusionPoints { get; set; }

        public int PvePoints { get; set; }

        public int PvpPoints { get; set; }

        public int RelicLevelPoints { get; set; }

        public int RelicRankPoints { get; set; }

        public int OverpowerPoints { get; set; }

        /// <summary>
        /// Recomputed on every read, so it follows any counter set later. For example, PvePoints 10
        /// and PvpPoints 5 with all others 0 give 15.
        /// </summary>
        public int TotalPoints
        {
            get
            {
                return CombinationPoints + EvolutionPoints + FusionPoints + PvePoints + PvpPoints + RelicLevelPoints + RelicRankPoints + OverpowerPoints;
            }
        }
    }
}
