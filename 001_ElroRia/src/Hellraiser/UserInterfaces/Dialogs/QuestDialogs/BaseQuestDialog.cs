/*
 * Base for the quest dialogs that fills the title, description, progress condition and reward
 * preview from the active quest in Properties, and closes through an out-animation. Subclasses
 * call base.Initialize before adding their own buttons. Close and OnBackClick both go to
 * CloseWithAnimation, which plays outClip in a coroutine. After the clip, CloseWithoutAnimation
 * invokes the close callback and then the base close, so every close path ends at the callback.
 */
using Core.Localization;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using System.Collections.Generic;
using System.Collections;
using TMPro;
using UnityEngine;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class BaseQuestDialog<T> : AViewController<T> where T : BaseQuestPropertiesVO
    {
        [Header("Header")]
        [SerializeField]
        protected TextMeshProUGUI titleTextField;

        [Header("Main Body")]
        [SerializeField]
        protected TextMeshProUGUI questDescriptionTextField;
        [SerializeField]
        protected TextMeshProUGUI conditionTextField;
        [SerializeField]
        protected LootGachaViewComponent rewardLootComponent;

        [Header("Animation")]
        [SerializeField]
        protected Animation anim;
        [SerializeField]
        protected AnimationClip outClip;

        [Inject]
        public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

        [Inject]
        public ActiveQuestManager ActiveQuestsManager { get; set; }

        /// <summary>
        /// Set when the out-animation starts and never reset, so once closing has begun, later
        /// animated close requests on this instance are ignored.
        /// </summary>
        bool isAnimating = false;

        public override void Initialize()
        {
            string questId = Properties.ActiveQuest.Id;
            string questChainId = Properties.ActiveQuest.ChainId;

            // LootGachaIds is a pipe-separated id list. Only the first resolved container is shown
            // below, so at least one id must resolve, or indexing [0] throws.
            List<BalancingLootGachaContainer> possibleLootContainers = LootGatchaBalancingModel.GetAllPossibleLootGatchaContainersByPipeSeperatedLootGachaIDs(Properties.ActiveQuest.LootGachaIds);

            // Display loot
            rewardLootComponent.Init(possibleLootContainers[0]);

            // Title Text
            titleTextField.text = Localize.Text(string.Format("quest_dialog_{0}_title", questChainId));

            // Description Text
            int currentProgressionAmount = Properties.ActiveQuest.CurrentCount;
            int maxProgressionAmount = Properties.ActiveQuest.MaxCount;

            // The key is built from the quest id, for example quest id "q1" gives
            // "quest_label_q1_description". {STR} is replaced by TextMeshPro inline sprite markup,
            // not by plain text.
            questDescriptionTextField.text = Localize.Text(string.Format("quest_label_{0}_description", questId), new Hashtable { { "{MAX_VALUE}", maxProgressionAmount }, { "{STR}", "<sprite name=inline_icons_star>" } });
            // Uses one fixed key for every quest; only the current and max counts change.
            conditionTextField.text = Localize.Text("quest_label_quest.tutorial_condition", new Hashtable { { "{CURRENT_VALUE}", currentProgressionAmount }, { "{MAX_VALUE}", maxProgressionAmount } });
        }
        IEnumerator AnimateClose()
        {
            isAnimating = true;
            anim.Play(outClip.name);
            // Waits the clip length plus 0.05 s, for example 0.55 s for a 0.5 s clip, so the view
            // is not removed before the last frame has played.
            yield return new WaitForSeconds(outClip.length + 0.05f);

            CloseWithoutAnimation();
        }
        public void CloseWithAnimation()
        {
            if (isAnimating)
                return; // Don't start coroutine multiple times

            StartCoroutine(AnimateClose());
        }
        public void CloseWithoutAnimation()
        {
            // The callback runs before the view is closed.
            if (Properties.OnCloseCallback != null)
                Properties.OnCloseCallback();

            // Must call base.Close explicitly, because this class's own Close override leads back
            // to the animated close.
            base.Close();
        }
        public override void Close()
        {
            CloseWithAnimation();
        }
        public override void OnBackClick()
        {
            CloseWithAnimation();
        }
    }
}
