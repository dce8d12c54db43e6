namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    /// <summary>
    /// Defines the available tabs that a Pvp list can show at once
    /// </summary>
    public enum EPvpRankingTab
    {
        /// <summary>
        /// Values run from 0 to 3 in declaration order, and MyRanking is the default.
        /// </summary>
        MyRanking,
        Alliance,
        TopPlayers,
        Rewards
    }
}
