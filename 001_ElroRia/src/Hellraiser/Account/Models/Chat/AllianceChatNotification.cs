using System;

namespace ElroRia.Hellraiser.Account.Models.Chat
{
    /// <summary>
    /// A notice in the alliance chat that no member wrote.
    /// </summary>
    public class AllianceChatNotification : BaseChatMessage
    {
        public AllianceChatNotification(DateTime pMessageTime, string pText)
            : base(ChatMessageType.Notification, pMessageTime)
        {
            text = pText;
        }

        public string text { get; private set; }
    }
}
