/*
 * Completion popup whose single button closes it and finishes the quest given in Properties. For a
 * chain quest it swaps the normal menu for the chain menu. It then shows one reward view per loot
 * container, up to the number of views in gachaViewComponents, and logs the rest. Non-chain quests
 * keep the menu state set up in the scene.
 */
using Core.Localization;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class QuestCompletePopup : BaseQuestDialog<QuestCompletePopupVO>
    {
        private UIButton collectRewardButton;

        [Header("Normal Quest Menu")]
        [SerializeField]
        private GameObject normalQuestMenu;

        [Header("Chain Quest Menu")]
        [SerializeField]
        private GameObject chainQuestMenu;

        [SerializeField]
        private List<LootGachaViewComponent> gachaViewComponents;

        /// <summary>
        /// Used only for IsChainQuest; FinishQuest goes through the base's ActiveQuestsManager.
        /// </summary>
        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }

        public override void Initialize()
        {
            base.Initialize();

            collectRewardButton = GetButtonByContainerName("CollectRewardButton");
            collectRewardButton.onClick.AddListener(OnCollectRewardClick);

            // The label is always "collect reward", whatever the quest's progress.
            collectRewardButton.text = Localize.Text("quest_button_collectReward");

            var currentQuest = Properties.ActiveQuest;
            if (ActiveQuestManager.IsChainQuest(currentQuest))
            {
                DisplayChainQuest();
            }
        }

        protected override void OnDestroy()
        {
            collectRewardButton.onClick.RemoveListener(OnCollectRewardClick);
            base.OnDestroy();
        }

        /// <summary>
        /// All views are hidden first, so slots beyond the number of containers stay hidden.
        /// </summary>
        private void DisplayChainQuest()
        {
            normalQuestMenu.SetActive(false);
            chainQuestMenu.SetActive(true);

            for (int i = 0; i < gachaViewComponents.Count; i++)
            {
                gachaViewComponents[i].gameObject.SetActive(false);
            }

            List<BalancingLootGachaContainer> possibleLootContainers = LootGatchaBalancingModel.GetAllPossibleLootGatchaContainersByPipeSeperatedLootGachaIDs(Properties.ActiveQuest.LootGachaIds);
            for (int i = 0; i < possibleLootContainers.Count; i++)
            {
                // With 3 containers and 2 views, containers 0 and 1 are shown and the third only
                // produces the error log.
                if (i < gachaViewComponents.Count)
                {
                    var gachaViewComponent = gachaViewComponents[i];
                    gachaViewComponent.gameObject.SetActive(true);
                    gachaViewComponent.Init(possibleLootContainers[i]);
                }
                else
                {
                    LoggerUtil.LogError(LoggerTags.GG_USER_INTERFACE, "We don't have enough view to represent the reward data!");
                }
            }
        }

        private void OnCollectRewardClick()
        {
            // The close only starts the out-animation, so FinishQuest runs in the same frame while
            // the popup is still visible.
            CloseWithAnimation();
            ActiveQuestsManager.FinishQuest(Properties.ActiveQuest);
        }
    }
}
