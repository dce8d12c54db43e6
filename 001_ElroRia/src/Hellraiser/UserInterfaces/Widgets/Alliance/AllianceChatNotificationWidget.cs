/*
 * Shows an alliance chat bubble that either previews a newly received message or shows the unread
 * count, and toggles the alliance chat dialog when clicked. Initialize stores the models,
 * subscribes to chat and status events and sets the starting display; OnDestroy unsubscribes and
 * stops coroutines. The integer state field decides which events may change the bubble, and
 * coroutines that wait out Animation clips move it along: a preview stays five seconds, shrinks to
 * the count, and the bubble hides once nothing is unread. The whole parent object is hidden unless
 * the player is a full alliance member.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models.Chat;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using System.Collections;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceChatNotificationWidget : Widget
    {
        [SerializeField]
        [FormerlySerializedAs("BubbleObject")]
        private GameObject bubbleObject = null;

        [SerializeField]
        private TMPro.TextMeshProUGUI countText = null;

        [SerializeField]
        private TMPro.TextMeshProUGUI messageText = null;

        [FormerlySerializedAs("BubbleNotificationAnimation")]
        [SerializeField]
        private Animation bubbleNotificationAnimation = null;

        [SerializeField]
        private GameObject tutorialBadge = null;

        private AllianceModel allianceModel;
        
        private UIManager uiManager;

        private IAccountPreferenceModel preferenceModel;

        /// <summary>
        /// Current bubble phase, one of the constants below; count and message events act only in
        /// CLOSED or SHOWING_COUNT and are ignored while a preview, shrink or close is running.
        /// </summary>
        private int state;
        private static int CLOSED = 1;
        private static int SHOWING_MESSAGE = 2;
        private static int SHOWING_COUNT = 3;
        private static int CLOSING = 4;
        private static int MINIMIZING = 5;

        public void Initialize(AllianceModel pAllianceModel, UIManager uiManager)
        {
            this.uiManager = uiManager;
            this.allianceModel = pAllianceModel;
            this.preferenceModel = Things.Get<IAccountPreferenceModel>();
            this.state = CLOSED;
            
            this.allianceModel.ChatModel.OnChatMessageReceived += OnChatMessageReceived;
            this.allianceModel.ChatModel.OnUnreadMessageCountChanged += OnUnreadMessageCountChanged;
            this.allianceModel.OnStatusChanged += this.OnStatusChanged;

            // The badge stays visible until the advisor-displayed preference is set;
            // OnButtonClicked hides it.
            tutorialBadge.SetActive(!preferenceModel.GetBool(EPreferenceKey.IsAdvisorAllianceChat_Displayed));

            this.UpdateVisualState();
        }

        /// <summary>
        /// Called only from Initialize; OnStatusChanged repeats this logic but first stops
        /// coroutines and resets the bubble.
        /// </summary>
        private void UpdateVisualState()
        {
            if (this.ShouldHide())
            {
                // Deactivates the parent, not this object, so the whole container disappears while
                // the model events still reach these handlers.
                this.transform.parent.gameObject.SetActive(false);
                return;
            }
            this.transform.parent.gameObject.SetActive(true);

            var count = this.allianceModel.ChatModel.UnreadMessageCount;
            // OpenWithCount does nothing unless the state is CLOSED.
            if (count > 0)
            {
                this.OpenWithCount();
            }
            else
            {
                this.HideNotification();
            }
        }

        private bool ShouldHide()
        {
            return this.allianceModel.Status != AllianceMemberStatus.member;
        }

        private void OnStatusChanged()
        {
            if (this.ShouldHide())
            {
                // Stopping coroutines cancels pending animation callbacks such as the five-second
                // shrink, which would otherwise change the bubble again after it is reset.
                this.StopAllCoroutines();

                this.HideNotification();

                this.transform.parent.gameObject.SetActive(false);
                return;
            }

            this.transform.parent.gameObject.SetActive(true);

            var count = this.allianceModel.ChatModel.UnreadMessageCount;
            if (count > 0)
            {
                this.OpenWithCount();
            }
            else
            {
                this.HideNotification();
            }
        }


        /// <summary>
        /// Acts only from CLOSED; the preview text is chosen by message type, and any other type
        /// leaves messageText unchanged.
        /// </summary>
        private void OpenWithMessage(BaseChatMessage message)
        {
            if (this.state == CLOSED)
            {
                this.bubbleObject.SetActive(true);
                countText.text = string.Empty;
                switch (message.Type)
                {
                    case ChatMessageType.RegularMessage:
                        // The placeholders are filled with the sender name, the message time in
                        // short-time format ('t'), and the message text.
                        messageText.text = Localize.Text("alliance_chat_notification_otherMessage",
                            new System.Collections.Hashtable()
                            {
                                { "{NAME}", (message as AllianceChatMessage).playerName },
                                { "{TIME}", message.messageTime.GetDateTimeFormats('t')[0].ToString() },
                                { "{TEXT}", (message as AllianceChatMessage).text },
                            });
                        break;
                    case ChatMessageType.Notification:
                        messageText.text = (message as AllianceChatNotification).text;
                        break;
                }
                state = SHOWING_MESSAGE;
                // The chain continues through AfterMessageOpened, which waits five seconds, then
                // MoveToCountFromMessage, whose animation ends in UpdateCount.
                this.StartCoroutine(this.PlayAnimationAndWait("ChatOpenToMessage", this.AfterMessageOpened));
            }
        }

        /// <summary>
        /// Disabling and re-enabling both text components every frame runs them through Unity's
        /// disable and enable handling on each frame.
        /// </summary>
        private void Update()
        {
            this.countText.enabled = false;
            this.countText.enabled = true;
            this.messageText.enabled = false;
            this.messageText.enabled = true;
        }

        private void AfterMessageOpened()
        {
            StartCoroutine(WaitThenReduceSize());
        }

        private IEnumerator WaitThenReduceSize()
        {
            yield return new WaitForSeconds(5);

            this.MoveToCountFromMessage();
        }

        private IEnumerator PlayAnimationAndWait(string AnimationName, System.Action afterAnimComplete = null)
        {
            var currAnimation = this.bubbleNotificationAnimation.GetClip(AnimationName);
            this.bubbleNotificationAnimation.Play(AnimationName);
            // The wait matches the clip's length in seconds, so the callback runs when the clip
            // has finished.
            yield return new WaitForSeconds(currAnimation.length);
            if (afterAnimComplete != null)
            {
                afterAnimComplete();
            }
        }

        private void OpenWithCount()
        {
            if (this.state == CLOSED)
            {
                this.bubbleObject.SetActive(true);
                countText.text = Localize.Number(this.allianceModel.ChatModel.UnreadMessageCount);
                messageText.text = string.Empty;
                StartCoroutine(this.PlayAnimationAndWait("ChatOpenToCount"));
                // The state is set while the open animation is still playing, so count changes
                // during it go straight to UpdateCount.
                this.state = SHOWING_COUNT;
            }
        }

        /// <summary>
        /// Reached at the end of the shrink or from events while SHOWING_COUNT; with 3 unread it
        /// shows 3 and replays the count-changed animation, and with 0 unread it hides the bubble.
        /// </summary>
        private void UpdateCount()
        {
            if (this.allianceModel.ChatModel.UnreadMessageCount == 0)
            {
                this.HideNotification();
            }
            else
            {
                countText.text = Localize.Number(this.allianceModel.ChatModel.UnreadMessageCount);
                state = SHOWING_COUNT;
                StartCoroutine(this.PlayAnimationAndWait("ChatMessageCountChanged"));
            }
        }

        private void MoveToCountFromMessage()
        {
            // MINIMIZING makes events wait during the shrink; UpdateCount then leaves the bubble
            // in SHOWING_COUNT or CLOSED.
            this.state = MINIMIZING;
            this.StartCoroutine(this.PlayAnimationAndWait("ChatMessageToCount", this.UpdateCount));
        }

        /// <summary>
        /// CLOSING is set as the animation starts; HideNotification at the clip's end returns the
        /// state to CLOSED.
        /// </summary>
        private void CloseNotification()
        {
            StartCoroutine(this.PlayAnimationAndWait("ChatCountToClosed", this.HideNotification));
            this.state = CLOSING;
        }
        
        /// <summary>
        /// Hides at once, with no animation; apart from Initialize, this is the only place the
        /// state returns to CLOSED.
        /// </summary>
        private void HideNotification()
        {
            this.bubbleObject.SetActive(false);
            countText.text = string.Empty;
            messageText.text = string.Empty;
            state = CLOSED;
        }

        public void OnDestroy()
        {
            // The guard covers OnDestroy running before Initialize, when nothing was subscribed.
            if (this.allianceModel != null)
            {
                this.allianceModel.ChatModel.OnChatMessageReceived -= OnChatMessageReceived;
                this.allianceModel.ChatModel.OnUnreadMessageCountChanged -= OnUnreadMessageCountChanged;
                this.allianceModel.OnStatusChanged -= this.OnStatusChanged;
            }

            this.StopAllCoroutines();
        }

        public void OnDisable()
        {
        }

        private void OnUnreadMessageCountChanged(int amount)
        {
            // A count of 0 hides only a count bubble; a preview in progress finishes its chain,
            // and its UpdateCount then hides it.
            if (amount == 0)
            {
                if (state == SHOWING_COUNT)
                {
                    this.HideNotification();
                }
            }
            else if (state == CLOSED)
            {
                this.OpenWithCount();
            }
            else if (state == SHOWING_COUNT)
            {
                this.UpdateCount();
            }
        }

        private void OnChatMessageReceived(BaseChatMessage message)
        {
            // MemberTalk messages never open or update the bubble.
            if (message.Type == ChatMessageType.MemberTalk)
            {
                return;
            }
            var countUnreadMessageCount = this.allianceModel.ChatModel.UnreadMessageCount;
            if (this.state == CLOSED)
            {
                // A preview opens only for the first unread message, or for a notification while
                // nothing is unread; for example, 1 unread opens the preview and 4 unread open
                // straight to the count.
                if (countUnreadMessageCount == 1 || (message.Type == ChatMessageType.Notification && countUnreadMessageCount == 0))
                {
                    OpenWithMessage(message);
                }
                else
                {
                    this.OpenWithCount();
                }
            }
            else if (this.state == SHOWING_COUNT)
            {
                this.UpdateCount();
            }
        }

        public void OnButtonClicked()
        {
            // Only members toggle the chat dialog; none and applied do nothing here.
            switch (this.allianceModel.Status)
            {
                case AllianceMemberStatus.none:
                    break;
                case AllianceMemberStatus.applied:
                    break;
                case AllianceMemberStatus.member:
                    if (uiManager.IsVisible(UiElementNames.ALLIANCE_CHAT_DIALOG))
                    {
                        uiManager.Close(UiElementNames.ALLIANCE_CHAT_DIALOG);
                    }
                    else
                    {
                        this.uiManager.Show(UiElementNames.ALLIANCE_CHAT_DIALOG);
                    }
                    break;
                default:
                    break;
            }

            // This widget only reads the preference, so the advisor trigger runs on every click
            // until the preference is set; the badge is hidden on the first such click.
            if (!preferenceModel.GetBool(EPreferenceKey.IsAdvisorAllianceChat_Displayed))
            {
                Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.AllianceChat);
                tutorialBadge.SetActive(false);
            }
        }

    }
}
