/*
 * Lists the PvP ranking season phases, with explicit integer values 0 to 2.
 */
namespace Assets.Sources.ElroRia.Hellraiser.PvpRanking.Enums
{
    public enum EPvPSeasonStates
    {
        // sent over server
        NoSeasonPlanned = 0,
        PreSeason = 1,
        Season = 2
    }


}
