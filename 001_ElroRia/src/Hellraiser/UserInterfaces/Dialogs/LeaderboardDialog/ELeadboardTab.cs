namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    /// <summary>
    /// Defines the available tabs that a leaderboard can show at once
    /// </summary>
    public enum ELeadboardTab
    {
        /// <summary> Infamy tab </summary>
        Infamy,
        /// <summary> current season Alliance tab </summary>
        Alliance,
        /// <summary> previous season Alliance tab </summary>
        AlliancePreviousSeason
    }
}
