namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog
{
    /// <summary>
    /// Defines the source of a click to the AllianceInfo screen
    /// </summary>
    public enum EAllianceInfoClickSource
    {
        /// <summary> the source is the main menu / home screen </summary>
        HomeScreen              = 0,
        /// <summary> the source is a alliance proposal entry </summary>
        AllianceProposals       = 1,
        /// <summary> the source is a entry of the result list of a search </summary>
        SearchAllianceList      = 2,
        /// <summary> the source is a entry of a leaderboard </summary>
        AllianceLeaderboard     = 3,
        /// <summary>
        /// The source is the home screen at season end. It has its own value, 4, apart from
        /// HomeScreen (0), so handlers can treat the two differently.
        /// </summary>
        HomeScreenSeasonEnding  = 4,
        /// <summary> the source is the alliance banner on the collection map </summary>
        CollectionMap           = 5
    }
}
