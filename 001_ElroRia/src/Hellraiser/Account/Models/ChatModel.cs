/*
 * Keeps the alliance chat as one list of lines and a count of unread lines, and raises actions
 * when either changes. Login history is bulk-loaded and sorted by time without raising anything.
 * Single incoming or locally made lines go through Store, which appends them, bumps the unread
 * count for other members' messages and notices, and raises OnChatMessageReceived. Server
 * timestamps are turned into local DateTime values with a shared static offset, so that they sort
 * alongside the DateTime.Now values of local lines.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models.Chat;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.RockyCore.AccountHandling.Models;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Models
{
    /// <summary>
    /// The alliance chat: the messages and notices in time order and how many of them came in
    /// unread. The player's own messages are never unread.
    /// </summary>
    public class ChatModel
    {
        /// <summary>
        /// A Unix epoch in UTC. Server timestamps are counted in seconds from it.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Device time minus server time, in seconds; server timestamps are shifted by it.
        /// </summary>
        public static int ServerTimeOffsetInSeconds;

        public Action<BaseChatMessage> OnChatMessageReceived;
        public Action<int> OnUnreadMessageCountChanged;

        private readonly AccountDataModel accountDataModel;

        public ChatModel(AccountDataModel pAccountDataModel)
        {
            accountDataModel = pAccountDataModel;
            Messages = new List<BaseChatMessage>();
        }

        public List<BaseChatMessage> Messages { get; private set; }

        public int UnreadMessageCount { get; private set; }

        /// <summary>
        /// Both limits are 0 until SetMessageLimits is called. This class only stores them and
        /// checks no text against them.
        /// </summary>
        public int MinMessageLength { get; private set; }

        public int MaxMessageLength { get; private set; }

        public void SetMessageLimits(int pMinLength, int pMaxLength)
        {
            MinMessageLength = pMinLength;
            MaxMessageLength = pMaxLength;
        }

        /// <summary>
        /// Raises OnUnreadMessageCountChanged with 0, but does not raise OnChatMessageReceived.
        /// </summary>
        public void Reset()
        {
            Messages.Clear();
            SetUnreadMessageCount(0);
        }

        /// <summary>
        /// Stores the chat history sent at login, messages and notices together in time order. The
        /// history counts as read.
        /// </summary>
        public void ParseAndStoreMessagesAndNotifications(List<AllianceChatEntry> pEntries, List<AllianceNotification> pNotifications)
        {
            // Appends to whatever Messages already holds, does not clear it, and changes neither
            // the unread count nor any action.
            for (int i = 0; i < pEntries.Count; ++i)
            {
                Messages.Add(CreateMessage(pEntries[i]));
            }
            for (int i = 0; i < pNotifications.Count; ++i)
            {
                Messages.Add(new AllianceChatNotification(ToLocalTime(pNotifications[i].timestamp), pNotifications[i].text));
            }
            // The whole list is re-sorted, including lines added earlier. List.Sort is not stable,
            // so lines with the same time may end up in either order.
            Messages.Sort((x, y) => x.messageTime.CompareTo(y.messageTime));
        }

        /// <summary>
        /// Stores a message that just came in.
        /// </summary>
        public void ParseAndStoreChatEntry(AllianceChatEntry pEntry)
        {
            // Unlike the history load, this appends without sorting, so the line goes to the end
            // even if its timestamp is older.
            Store(CreateMessage(pEntry));
        }

        public void AddFakeSystemMessage(string pText)
        {
            // DateTime.Now is local time, the same kind ToLocalTime returns. Notices count as
            // unread.
            Store(new AllianceChatNotification(DateTime.Now, pText));
        }

        public void AddFakeDaySeparator()
        {
            // Separators and unread markers are stored like any other line but never raise the
            // unread count.
            Store(new BaseChatMessage(ChatMessageType.DaySeparator, DateTime.Now));
        }

        public void AddFakeUnreadMessagesCounter()
        {
            Store(new BaseChatMessage(ChatMessageType.UnreadMessagesCounter, DateTime.Now));
        }

        private BaseChatMessage CreateMessage(AllianceChatEntry pEntry)
        {
            UUID senderId = pEntry.senderId != null ? new UUID(pEntry.senderId) : null;
            // A line is MemberTalk only when its sender equals the account's own ID. A missing
            // sender or any other sender gives RegularMessage.
            ChatMessageType type = senderId != null && senderId == accountDataModel.ID ? ChatMessageType.MemberTalk : ChatMessageType.RegularMessage;
            return new AllianceChatMessage(type, ToLocalTime(pEntry.timestamp), senderId, pEntry.name, pEntry.text);
        }

        private void Store(BaseChatMessage pMessage)
        {
            Messages.Add(pMessage);

            // Only RegularMessage and Notification raise the count by one. MemberTalk,
            // DaySeparator and UnreadMessagesCounter leave it as it is.
            if (pMessage.Type == ChatMessageType.RegularMessage || pMessage.Type == ChatMessageType.Notification)
            {
                SetUnreadMessageCount(UnreadMessageCount + 1);
            }

            // The unread count is updated before the line is announced, so a listener reading
            // UnreadMessageCount sees the new value.
            if (OnChatMessageReceived != null)
            {
                OnChatMessageReceived(pMessage);
            }
        }

        private void SetUnreadMessageCount(int pCount)
        {
            UnreadMessageCount = pCount;

            if (OnUnreadMessageCountChanged != null)
            {
                OnUnreadMessageCountChanged(pCount);
            }
        }

        private static DateTime ToLocalTime(int pServerTimestamp)
        {
            // For example, a timestamp of 1000 with an offset of 60 gives 1970-01-01 00:17:40 UTC,
            // then converted to the device's zone.
            return Epoch.AddSeconds(pServerTimestamp + ServerTimeOffsetInSeconds).ToLocalTime();
        }
    }
}
