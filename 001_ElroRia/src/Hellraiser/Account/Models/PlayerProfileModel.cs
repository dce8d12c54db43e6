/*
 * Keeps two player profiles: the local player's own and that of another player being viewed. Each
 * Init method builds a fresh PlayerProfileVO from the given values and replaces the previous one.
 * The getters return null until their Init has run.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs;
using AllianceInfoDialog = ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;

namespace ElroRia.Hellraiser.Account.Models
{
    public class PlayerProfileModel
    {
        /// <summary>
        /// Static and writable; this class never sets it, so it holds zero until something assigns
        /// it.
        /// </summary>
        public static int MAX_PLAYER_LEVEL;

        #region Model members

        private PlayerProfileVO myPlayerProfile;
        private PlayerProfileVO visitorPlayerProfile;

        #endregion
        #region Getter/Setter

        public PlayerProfileVO MyPlayerProfile
        {
            get
            {
                return myPlayerProfile;
            }
        }

        public PlayerProfileVO VisitorPlayerProfile
        {
            get
            {
                return visitorPlayerProfile;
            }
        }

        #endregion
        #region PlayerProfileModel Methods

        /// <summary>
        /// Replaces the own profile with a new object; references taken before this call still
        /// point at the previous object.
        /// </summary>
        public void InitMyProfile(string name, int infamyPoints, int infamyRank, int fightingPitPoints, int fightingPitRank, int adventureModeStageOwnedStars, int adventureModeStageTotalStars, long xp, int level, UUID allianceId, int playerAlliancePoints, int lastSeasonAlliancePoints, int lastSeasonAllianceRank, string allianceName, AllianceInfoDialog.AllianceCrestVO allianceCrest, string allianceTag)
        {
            myPlayerProfile = new PlayerProfileVO(name, infamyPoints, infamyRank, fightingPitPoints, fightingPitRank, adventureModeStageOwnedStars, adventureModeStageTotalStars, xp, level, allianceId, playerAlliancePoints, lastSeasonAlliancePoints, lastSeasonAllianceRank, allianceName, allianceCrest, allianceTag);
        }

        /// <summary>
        /// Takes the same arguments as InitMyProfile but replaces only the visitor profile, leaving
        /// the own profile untouched.
        /// </summary>
        public void InitVisitorProfile(string name, int infamyPoints, int infamyRank, int fightingPitPoints, int fightingPitRank, int adventureModeStageOwnedStars, int adventureModeStageTotalStars, long xp, int level, UUID allianceId, int playerAlliancePoints, int lastSeasonAlliancePoints, int lastSeasonAllianceRank, string allianceName, AllianceInfoDialog.AllianceCrestVO allianceCrest, string allianceTag)
        {
            visitorPlayerProfile = new PlayerProfileVO(name, infamyPoints, infamyRank, fightingPitPoints, fightingPitRank, adventureModeStageOwnedStars, adventureModeStageTotalStars, xp, level, allianceId, playerAlliancePoints, lastSeasonAlliancePoints, lastSeasonAllianceRank, allianceName, allianceCrest, allianceTag);
        }

        #endregion
    }
}
