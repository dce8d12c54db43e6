namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
    /// <summary>
    /// The buttons an error popup offers, for a popup that is not told its texts.
    /// </summary>
    public enum ErrorPopupMode
    {
        /// <summary> Cancel, and a retry on the OK button </summary>
        CANCEL_RETRY
    }
}
