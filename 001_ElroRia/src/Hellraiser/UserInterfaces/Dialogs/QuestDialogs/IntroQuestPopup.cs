/*
 * Quest intro popup whose main button either collects a finished quest's reward or guides the
 * player toward completing it. Initialize wires the buttons and labels the main button from the
 * quest manager's current quest. A click then either finishes that quest or closes the popup and
 * routes by the quest's CurrentBehaviourId. That route can be the adventure map, a given stage or
 * one of several dialogs, and QuestGuideHelper steps are set for the target screen to read.
 */
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.Quests.Helpers;
using UnityEngine;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using UnityEngine.UI;
using System.Collections;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using Core.Localization;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class IntroQuestPopup : BaseQuestDialog<IntroQuestPopupVO>
    {
        [Inject]
        public ShowAdventureModeSignal ShowAdventureModeSignal { get; set; }

        /// <summary>
        /// Separate from the base's ActiveQuestsManager property: this one is read for the current
        /// quest, while FinishQuest is called through the base one.
        /// </summary>
        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }

        [SerializeField]
        protected Button closeButton;

        private UIButton showMeButton;

        /// <summary>
        /// Fixed in Initialize and not refreshed, so progress made while the popup is open does not
        /// change what the button does.
        /// </summary>
        private bool isQuestCompleted = false; 

        public override void Initialize()
        {
            base.Initialize();

            // Looks up the button by the container name "OKButton"; the prefab must contain it.
            showMeButton = GetButtonByContainerName("OKButton");
            showMeButton.onClick.AddListener(OnShowMeClick);
            closeButton.onClick.AddListener(CloseWithAnimation);

            // Check if quest is completed or not.
            var activeQuest = ActiveQuestManager.GetCurrentActiveQuest();
            // Completion is judged from the manager's current active quest, not from
            // Properties.ActiveQuest; a null current quest counts as not complete.
            if (activeQuest != null && activeQuest.IsComplete())
            {
                showMeButton.text = Localize.Text("quest_button_collectReward");
                isQuestCompleted = true;
            }
            else
            {
                showMeButton.text = Localize.Text("quest_button_showMe");
                isQuestCompleted = false;
            }
        }
        /// <summary>
        /// Removes exactly the listeners added in Initialize, which assumes Initialize ran and
        /// showMeButton was found.
        /// </summary>
        protected override void OnDestroy()
        {
            showMeButton.onClick.RemoveListener(OnShowMeClick);
            closeButton.onClick.RemoveListener(CloseWithAnimation);

            base.OnDestroy();
        }
        /// <summary>
        /// Maps the behaviour's "dialogName" parameter to a screen. For several entries it also
        /// sets a QuestGuideHelper step of 1 under the same name, so the opened screen can guide
        /// the player. Unknown names are only logged.
        /// </summary>
        private void OpenDialog(Hashtable currentBehaviourParams)
        {
            string dialogName = (string)currentBehaviourParams["dialogName"];

            switch (dialogName)
            {
                case "GachaDialog":
                    UiManager.Show(UiElementNames.GACHA_DIALOG);
                    break;
                case "ShopDialog":
                    // Goes through ToString so a number or a numeric string both parse. A missing
                    // key or non-numeric text throws instead.
                    int startingIndex = int.Parse(currentBehaviourParams["startingIndex"].ToString());
                    UiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(4, startingIndex));
                    break;
                case "CharacterManagementDialog":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    break;
                case "EquipmentDialog":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    QuestGuideHelper.SetStep("EquipmentDialog", 1);
                    break;
                case "EquipRelic":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    QuestGuideHelper.SetStep("EquipRelic", 1);
                    break;
                case "LevelUpRelic":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    QuestGuideHelper.SetStep("LevelUpRelic", 1);
                    break;
                case "CharUpgrade":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    QuestGuideHelper.SetStep("CharUpgrade", 1);
                    break;
                case "CharChaosMerge":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    QuestGuideHelper.SetStep("CharChaosMerge", 1);
                    break;
                case "CharPromotion":
                    UiManager.Show(UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
                    QuestGuideHelper.SetStep("CharPromotion", 1);
                    break;
                case "FightingPit":
                    UiManager.Show(UiElementNames.FIGHTING_PIT_DIALOG);
                    break;
                default:
                    // Nothing is opened here, and the popup has already closed by the time this
                    // runs.
                    LoggerUtil.LogError(LoggerTags.GG_USER_INTERFACE, "Don't have a handler to open dialog for quest behaviour: " + dialogName);
                    break;
            }
        }
        private void OnShowMeClick()
        {
            // If quest is completed, close and finish the quest
            if (isQuestCompleted)
            {
                // The animated close only starts a coroutine, so FinishQuest below still runs in
                // this same frame.
                CloseWithAnimation();
                var activeQuest = ActiveQuestManager.GetCurrentActiveQuest();
                ActiveQuestsManager.FinishQuest(activeQuest);
            }
            // If quest is not completed, then signal for current quest behaviour
            else
            {
                var currentActiveQuestVO = Properties.ActiveQuest;
                switch (currentActiveQuestVO.CurrentBehaviourId)
                {
                    case "goToStage":
                        string world = (string)currentActiveQuestVO.CurrentBehaviourParams["world"];
                        // The "world" parameter is stored as a string and parsed; for example "3"
                        // sets step goToStage_world to 3 before the adventure mode is shown.
                        QuestGuideHelper.SetStep("goToStage_world", int.Parse(world));
                        // Closes at once, without the out-clip, before the next screen is
                        // signalled or opened.
                        CloseWithoutAnimation();
                        ShowAdventureModeSignal.Dispatch();
                        break;
                    case "openDialog":
                        CloseWithoutAnimation();
                        OpenDialog(currentActiveQuestVO.CurrentBehaviourParams);
                        break;
                    case "goToMap":
                        CloseWithoutAnimation();
                        ShowAdventureModeSignal.Dispatch();
                        break;
                    default:
                        LoggerUtil.LogError(LoggerTags.GG_USER_INTERFACE, "Can't find a quest behaviour for the id: " + currentActiveQuestVO.CurrentBehaviourId);
                        // Unknown behaviours close the popup with its animation instead of leaving
                        // it open with nothing done.
                        CloseWithAnimation();
                        break;
                }
            }
        }
    }
}
