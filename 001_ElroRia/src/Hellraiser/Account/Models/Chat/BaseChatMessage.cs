using System;

namespace ElroRia.Hellraiser.Account.Models.Chat
{
    /// <summary>
    /// A line of the alliance chat, with the local time it was written.
    /// </summary>
    public class BaseChatMessage
    {
        public BaseChatMessage(ChatMessageType pType, DateTime pMessageTime)
        {
            Type = pType;
            messageTime = pMessageTime;
        }

        public ChatMessageType Type { get; private set; }

        public DateTime messageTime { get; private set; }
    }
}
