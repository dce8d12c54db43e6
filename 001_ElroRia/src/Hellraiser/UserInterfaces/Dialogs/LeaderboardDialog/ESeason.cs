namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    /// <summary>
    /// helper enumeration for season selection
    /// </summary>
    public enum ESeason
    {
        /// <summary> running season </summary>
        CurrentSeason,
        /// <summary> recent season </summary>
        PreviousSeason
    }
}
