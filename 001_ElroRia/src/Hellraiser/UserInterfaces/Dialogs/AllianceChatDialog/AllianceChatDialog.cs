/*
 * Builds the chat list from the model's stored messages, then keeps it current through the model's
 * OnChatMessageReceived event, choosing one of five entry prefabs by message type. Sending goes
 * out as a server command and clears the input at once. A failure reported through
 * AccountCallbacks opens the error popup. Both subscriptions made in Initialize are undone in
 * OnDestroy.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.Models.Chat;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceChatDialog
{
    /// <summary>
    /// The alliance chat: one entry per line of the chat model, in order, each new line added as it
    /// comes in; the send button sends the typed text when its length is within the chat's limits.
    /// The player's own message shows once the server has stored it.
    /// </summary>
    public class AllianceChatDialog : AViewController
    {
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessage { get; set; }

        [SerializeField]
        private Transform messageContainer;

        [SerializeField]
        private ChatMessageEntry ownMessageEntryPrefab;

        [SerializeField]
        private ChatMessageEntry otherMessageEntryPrefab;

        [SerializeField]
        private ChatMessageEntry notificationEntryPrefab;

        [SerializeField]
        private ChatMessageEntry dateEntryPrefab;

        [SerializeField]
        private ChatMessageEntry unreadMessagesEntryPrefab;

        [SerializeField]
        private TMP_InputField messageInputField;

        private ChatModel chatModel;

        public override void Initialize()
        {
            chatModel = AccountDataModel.AllianceModel.ChatModel;
            // Stored messages are added before the handler is attached, so each one gets its entry
            // from this loop and only later messages arrive through the event.
            foreach (BaseChatMessage lMessage in chatModel.Messages)
            {
                AddEntry(lMessage);
            }
            chatModel.OnChatMessageReceived += AddEntry;
            AccountCallbacks.OnAllianceChatMessageFailureCallback.AddListener(OnSendFailed);

            GetButtonByContainerName("SendButton").onClick.AddListener(OnSendClicked);
        }

        private void AddEntry(BaseChatMessage pMessage)
        {
            // Short time pattern of the current culture; GetDateTimeFormats returns an array and
            // the first form is taken.
            string lTime = pMessage.messageTime.GetDateTimeFormats('t')[0];
            // Any other message type adds no entry.
            switch (pMessage.Type)
            {
                case ChatMessageType.RegularMessage:
                case ChatMessageType.MemberTalk:
                    AllianceChatMessage lTalk = (AllianceChatMessage)pMessage;
                    // MemberTalk uses the own-message prefab and RegularMessage the other-message
                    // prefab. Both are cast to AllianceChatMessage, so a message of these types
                    // that is another class throws InvalidCastException.
                    ChatMessageEntry lPrefab = pMessage.Type == ChatMessageType.MemberTalk ? ownMessageEntryPrefab : otherMessageEntryPrefab;
                    Instantiate(lPrefab, messageContainer, false).Init(lTalk.text, lTalk.playerName, lTime);
                    break;
                case ChatMessageType.Notification:
                    Instantiate(notificationEntryPrefab, messageContainer, false).Init(((AllianceChatNotification)pMessage).text, null, lTime);
                    break;
                case ChatMessageType.DaySeparator:
                    Instantiate(dateEntryPrefab, messageContainer, false).Init(null, null, pMessage.messageTime.ToShortDateString());
                    break;
                case ChatMessageType.UnreadMessagesCounter:
                    // The unread count is formatted when the entry is made and passed in as its
                    // text.
                    Instantiate(unreadMessagesEntryPrefab, messageContainer, false).Init(Localize.Number(chatModel.UnreadMessageCount), null, null);
                    break;
            }
        }

        private void OnSendClicked()
        {
            string lText = messageInputField.text.Trim();
            // Both limits are inclusive and are checked after trimming. With a minimum of 1, input
            // of only spaces trims to length 0, so nothing is sent and the text stays in the
            // field.
            if (lText.Length < chatModel.MinMessageLength || lText.Length > chatModel.MaxMessageLength)
            {
                return;
            }
            SendServerMessage.Dispatch(SendAndReceiveChatMessageServerCommand.CreateRequest(lText));
            // The field is cleared as soon as the request is dispatched, without waiting for the
            // reply.
            messageInputField.text = string.Empty;
        }

        private void OnSendFailed(ErrorCodes pError)
        {
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
        }

        protected override void OnDestroy()
        {
            // chatModel is null only if Initialize never ran, in which case nothing was
            // subscribed. Without these removals, the model's event would keep calling AddEntry on
            // this destroyed dialog.
            if (chatModel != null)
            {
                chatModel.OnChatMessageReceived -= AddEntry;
                AccountCallbacks.OnAllianceChatMessageFailureCallback.RemoveListener(OnSendFailed);
            }
            base.OnDestroy();
        }
    }
}
