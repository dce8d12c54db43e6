using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;

namespace ElroRia.Hellraiser.Account.VOs
{
    /// <summary>
    /// A player's profile as the server reported it: rankings, progress, level and alliance.
    /// </summary>
    public class PlayerProfileVO
    {
        public PlayerProfileVO(string pPlayerName, int pInfamyPoints, int pInfamyRank, int pFightingPitPoints, int pFightingPitRank, int pOwnedStars, int pTotalStars, long pPlayerXP, int pPlayerLevel, UUID pAllianceId, int pPlayerAlliancePoints, int pLastSeasonAlliancePoints, int pLastSeasonAllianceRank, string pAllianceName, AllianceCrestVO pAllianceCrest, string pAllianceTag)
        {
            PlayerName = pPlayerName;
            InfamyPoints = pInfamyPoints;
            InfamyRank = pInfamyRank;
            FightingPitPoints = pFightingPitPoints;
            FightingPitRank = pFightingPitRank;
            OwnedStars = pOwnedStars;
            TotalStars = pTotalStars;
            PlayerXP = pPlayerXP;
            PlayerLevel = pPlayerLevel;
            AllianceId = pAllianceId;
            PlayerAlliancePoints = pPlayerAlliancePoints;
            LastSeasonAlliancePoints = pLastSeasonAlliancePoints;
            LastSeasonAllianceRank = pLastSeasonAllianceRank;
            AllianceName = pAllianceName;
            AllianceCrest = pAllianceCrest;
            AllianceTag = pAllianceTag;
        }

        public string PlayerName { get; private set; }

        public int InfamyPoints { get; private set; }

        public int InfamyRank { get; private set; }

        public int FightingPitPoints { get; private set; }

        public int FightingPitRank { get; private set; }

        public int OwnedStars { get; private set; }

        public int TotalStars { get; private set; }

        public long PlayerXP { get; private set; }

        public int PlayerLevel { get; private set; }

        /// <summary>
        /// Null when the player is in no alliance.
        /// </summary>
        public UUID AllianceId { get; private set; }

        public int PlayerAlliancePoints { get; private set; }

        public int LastSeasonAlliancePoints { get; private set; }

        public int LastSeasonAllianceRank { get; private set; }

        public string AllianceName { get; private set; }

        public AllianceCrestVO AllianceCrest { get; private set; }

        public string AllianceTag { get; private set; }
    }
}
