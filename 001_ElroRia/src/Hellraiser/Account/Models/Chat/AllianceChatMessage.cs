/*
 * Holds one immutable chat line written by a member: the sender's id, the sender's display name
 * and the text, on top of the type and local time kept by BaseChatMessage.
 */
using System;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Models.Chat
{
    /// <summary>
    /// A message a member wrote into the alliance chat.
    /// </summary>
    public class AllianceChatMessage : BaseChatMessage
    {
        public AllianceChatMessage(ChatMessageType pType, DateTime pMessageTime, UUID pSenderId, string pPlayerName, string pText)
            : base(pType, pMessageTime)
        {
            senderId = pSenderId;
            playerName = pPlayerName;
            text = pText;
        }

        /// <summary>
        /// Null when the server entry carried no sender id. ChatModel then files the line as
        /// RegularMessage.
        /// </summary>
        public UUID senderId { get; private set; }

        public string playerName { get; private set; }

        public string text { get; private set; }
    }
}
