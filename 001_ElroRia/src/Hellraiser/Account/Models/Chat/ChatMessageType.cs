namespace ElroRia.Hellraiser.Account.Models.Chat
{
    /// <summary>
    /// What a line of the alliance chat is.
    /// </summary>
    public enum ChatMessageType
    {
        /// <summary> a message of another member </summary>
        RegularMessage,
        /// <summary> a message the player wrote </summary>
        MemberTalk,
        /// <summary> a notice of the alliance or the system </summary>
        Notification,
        /// <summary> the line between two days </summary>
        DaySeparator,
        /// <summary> the line above the messages not read yet </summary>
        UnreadMessagesCounter
    }
}
