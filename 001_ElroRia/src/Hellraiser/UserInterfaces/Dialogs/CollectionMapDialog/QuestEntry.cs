/*
 * Fills one row of the quest list from an ActiveQuestVO and turns its single button into either a
 * reward claim or a shortcut toward the quest's goal. Initialize stores the balancing model, quest
 * manager, UI manager and home signal, then SetInfo writes the localized texts, the progress bar
 * and the reward views, which come from a reusable pool of LootGachaViewComponent instances. A
 * click runs OnShowMeClick. It finishes a completed quest through the quest manager; for an open
 * quest it dispatches on the quest's behaviour id and hands the "openDialog" case to OpenDialog.
 * Initialize must run before any click, because the click handlers read the fields it sets.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using ElroRia.Hellraiser.BalancingData.Models;
    using ElroRia.Hellraiser.Home.Commands;
    using ElroRia.Hellraiser.Quests.Helpers;
    using ElroRia.Hellraiser.Quests.Models;
    using ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
    using ElroRia.RockyCore.UserInterface.Components;
    using ElroRia.RockyCore.UserInterfaces.VOs;
    using ElroRia.SimpleLogger;
    using ElroRia.UserInterface.Widgets;
    using System.Collections;
    using System.Collections.Generic;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Handles quests as entries for the CollectionQuestDialog
    /// </summary>
    public class QuestEntry : UIListEntry
    {
        [SerializeField]
        private TextMeshProUGUI txtTitle;
        [SerializeField]
        private TextMeshProUGUI txtAchievementDescription;
        [SerializeField]
        private TextMeshProUGUI txtProgressValue;

        [SerializeField]
        private Slider progressBarSlider;

        [SerializeField]
        private TextMeshProUGUI txtQuestRewardsTitle;
        [SerializeField]
        private TextMeshProUGUI txtRewardAmount;
        [SerializeField]
        private Image rewardImage;

        private TextMeshProUGUI txtBtnCollectTitle;
        private TextMeshProUGUI txtBtnCollectValue;
        private UIButton showMeButton;

        [SerializeField]
        private LootGachaViewComponent gachaViewComponentPrefab;

        [SerializeField]
        private GameObject LootContainerHolder;

        /// <summary>
        /// Pool of reward views. It starts with whatever is assigned in the Inspector and grows in
        /// SetInfo. It is never shrunk; surplus entries are only hidden.
        /// </summary>
        [SerializeField]
        private List<LootGachaViewComponent> lootContainers;

        private ActiveQuestVO activeQuest;
        private LootGatchaBalancingModel lootGatchaBalancingModel;
        private ActiveQuestManager ActiveQuestManager;
        private UIManager UIManager;
        private GoToHomeSignal GoToHomeSignal;

        /// <summary>
        /// Can be called again on the same entry to show another quest; each field and the button
        /// label are overwritten.
        /// </summary>
        public void Initialize(ActiveQuestVO pEntry, LootGatchaBalancingModel pLootGatchaBalancingModel, ActiveQuestManager pActiveQuestManager, UIManager pUiManager, GoToHomeSignal pGoToHomeSignal)
        {
            this.showMeButton = this.GetButtonByContainerName("OKButton");
            // Removing before adding keeps a single OnShowMeClick subscription when the entry is
            // initialized repeatedly; without it one click would run the handler once per
            // Initialize call.
            this.showMeButton.onClick.RemoveListener(this.OnShowMeClick);
            this.showMeButton.onClick.AddListener(this.OnShowMeClick);

            this.lootGatchaBalancingModel = pLootGatchaBalancingModel;
            this.ActiveQuestManager = pActiveQuestManager;
            this.UIManager = pUiManager;
            this.GoToHomeSignal = pGoToHomeSignal;

            this.activeQuest = pEntry;

            // SetInfo reads activeQuest and lootGatchaBalancingModel, so it has to follow the
            // assignments above.
            this.SetInfo();
        }

        private void SetInfo()
        {
            string questId = this.activeQuest.Id;
            string questChainId = this.activeQuest.ChainId;
            int currentProgress = this.activeQuest.CurrentCount;
            int targetProgress = this.activeQuest.MaxCount;

            this.txtTitle.text = global::Core.Localization.Localize.Text("quest_dialog_" + questChainId + "_title");

            // The key is per quest id; the hashtable fills {MAX_VALUE} with the target count and
            // {STR} with a TextMeshPro inline sprite tag.
            this.txtAchievementDescription.text = global::Core.Localization.Localize.Text("quest_label_" + questId + "_description", new System.Collections.Hashtable
            {
                { "{MAX_VALUE}", targetProgress },
                { "{STR}", "<sprite name=inline_icons_star>" }
            });

            // One shared key for every quest; e.g. CurrentCount 3 and MaxCount 10 fill
            // {CURRENT_VALUE} and {MAX_VALUE} with 3 and 10.
            this.txtProgressValue.text = global::Core.Localization.Localize.Text("quest_label_quest.tutorial_condition", new System.Collections.Hashtable
            {
                { "{CURRENT_VALUE}", currentProgress },
                { "{MAX_VALUE}", targetProgress }
            });

            var lootContainersQuestReward = this.lootGatchaBalancingModel.GetAllPossibleLootGatchaContainersByPipeSeperatedLootGachaIDs(this.activeQuest.LootGachaIds);

            // Grows the pool until there is one view per reward container; e.g. 2 pooled views and
            // 3 containers instantiate one more. SetParent with worldPositionStays false keeps the
            // prefab's local layout under the holder.
            while (this.lootContainers.Count < lootContainersQuestReward.Count)
            {
                var instaniatedPrefab = GameObject.Instantiate(this.gachaViewComponentPrefab);
                this.lootContainers.Add(instaniatedPrefab);
                instaniatedPrefab.transform.SetParent(this.LootContainerHolder.transform, false);
            }

            // Views beyond the reward count are deactivated rather than destroyed; with 3 pooled
            // views and 1 container, views 1 and 2 are hidden and kept for later reuse.
            for (int i = 0; i < this.lootContainers.Count; i++)
            {
                if (i >= lootContainersQuestReward.Count)
                {
                    this.lootContainers[i].gameObject.SetActive(false);
                }
                else
                {
                    this.lootContainers[i].gameObject.SetActive(true);
                    this.lootContainers[i].Init(lootContainersQuestReward[i]);
                }
            }

            // Fraction of the target reached; e.g. 3 of 10 gives 0.3. The float casts avoid
            // integer division, which would give 0 until the quest is complete.
            this.progressBarSlider.value = (float)currentProgress / (float)targetProgress;

            // Only the label changes here; OnShowMeClick checks IsComplete again to decide what a
            // click does.
            if (this.activeQuest != null && this.activeQuest.IsComplete())
            {
                this.showMeButton.text = global::Core.Localization.Localize.Text("quest_button_collectReward");
            }
            else
            {
                this.showMeButton.text = global::Core.Localization.Localize.Text("quest_button_showMe");
            }
        }

        private void OnShowMeClick()
        {
            // Claiming takes priority: a completed quest is finished through the quest manager and
            // its behaviour id is not consulted.
            if (this.activeQuest.IsComplete())
            {
                this.ActiveQuestManager.FinishQuest(this.activeQuest);
                return;
            }

            ActiveQuestVO quest = this.activeQuest;

            // "goToStage" and "goToMap" both dispatch the home signal. An unknown id is only
            // logged, so the click has no visible effect.
            switch (quest.CurrentBehaviourId)
            {
                case "goToStage":
                    this.GoToHomeSignal.Dispatch();
                    break;
                case "openDialog":
                    OpenDialog(quest.CurrentBehaviourParams);
                    break;
                case "goToMap":
                    this.GoToHomeSignal.Dispatch();
                    break;
                default:
                    LoggerUtil.LogError(LoggerTags.USER_INTERFACE, "Can't find a quest behaviour for the id: " + quest.CurrentBehaviourId);
                    break;
            }
        }

        private void OpenDialog(System.Collections.Hashtable currentBehaviourParams)
        {
            // If "dialogName" is absent the Hashtable indexer yields null, the switch falls to
            // default, and the log message ends with an empty name.
            string dialogToOpen = (string)currentBehaviourParams["dialogName"];
            switch (dialogToOpen)
            {
                case "GachaDialog":
                    this.UIManager.Show(UiElementNames.GACHA_DIALOG);
                    break;
                case "ShopDialog":
                    // The value is converted through ToString, so it may be stored as any type;
                    // text that is not an integer makes int.Parse throw a FormatException.
                    int index = int.Parse(currentBehaviourParams["startingIndex"].ToString());
                    this.UIManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialog.ShopDialogVO(4, index));
                    break;
                case "CharacterManagementDialog":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    break;
                // This case and the ones after it open the character management dialog with a new
                // VO. They differ only in the QuestGuideHelper step set afterwards, which is keyed
                // by the case's own name and always set to 1.
                case "EquipmentDialog":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    QuestGuideHelper.SetStep("EquipmentDialog", 1);
                    break;
                case "EquipRelic":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    QuestGuideHelper.SetStep("EquipRelic", 1);
                    break;
                case "LevelUpRelic":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    QuestGuideHelper.SetStep("LevelUpRelic", 1);
                    break;
                case "CharUpgrade":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    QuestGuideHelper.SetStep("CharUpgrade", 1);
                    break;
                case "CharChaosMerge":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    QuestGuideHelper.SetStep("CharChaosMerge", 1);
                    break;
                case "CharPromotion":
                    this.UIManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO());
                    QuestGuideHelper.SetStep("CharPromotion", 1);
                    break;
                default:
                    LoggerUtil.LogError(LoggerTags.USER_INTERFACE, "Don't have a handler to open dialog for quest behaviour: " + dialogToOpen);
                    break;
            }
        }

        private void OnDestroy()
        {
        }
    }
}
