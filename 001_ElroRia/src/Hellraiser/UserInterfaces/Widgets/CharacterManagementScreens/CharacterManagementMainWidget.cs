/*
 * Drives the main tab of the character management dialog. Init looks up the child widgets, labels
 * and wires five buttons, and subscribes to three result callbacks from the root dialog.
 * OnHeroSelect then pushes the chosen ActorDataModel into the stars, progress bar, name, stats,
 * skills, info icons, relic slots and button states. selectedIcon is the shared state that nearly
 * every handler reads, so Init must run first, and a hero must be selected before any button is
 * clicked. Destroy undoes the listeners that Init added. OnShow and OnHide switch this tab on and
 * off inside the root dialog and set up its character list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElroRia.UserInterface.Widgets;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils;
using ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens {

    /// <summary>
    /// Tab content owned by CharacterManagementDialog. It holds no models of its own and reads
    /// everything through the root dialog passed to Init.
    /// </summary>
    public class CharacterManagementMainWidget : Widget, ICharactermanagementContent {

        #region Fields

        /// <summary>
        /// Set once in Init. Every property below reads through it, so touching them before Init
        /// throws a NullReferenceException.
        /// </summary>
        private CharacterManagementDialog _characterManagementDialog;
        /// <summary>
        /// Icon of the hero currently shown. It is null until the first OnHeroSelect, and OnShow
        /// uses it to restore the same selection when the tab reappears.
        /// </summary>
        private CharacterIconWidget selectedIcon;
        private CharacterStarsWidget characterStarsWidget;
        private CharacterManagementVerticalSkillsWidget verticalSkillsWidget;
        private CharacterManagementRelicSlotsWidget characterManagementRelicSlotsWidget;
        private CharacterStatsWithBarWidget characterStatsWithBarWidget;
        private ProgressBarWithExtraWithInfoWidget progressBarWithExtraWithInfoWidget;
        private HeroNameRankLevelWidget heroNameRankLevelWidget;
        private CharacterInfoIconsWidget characterInfoIconsWidget;

        #region Buttons

        private UIButton promotionButton;
        private UIButton chaosMergeButton;
        private UIButton upgradeButton;
        private UIBadgeButton assignUpgradePointsButton;
        private UIButton relicButton;

        /// <summary>
        /// Hidden until a relic upgrade earns tyranny. OnRelicUpgradeSuccess then activates its
        /// parent container.
        /// </summary>
        private TyranyRewardWidget tyrannyRewardWidget;

        #endregion Buttons

        #endregion Fields

        #region Properties

        /// <summary>
        /// These properties forward to the root dialog on every access instead of caching, so they
        /// always reflect the dialog's current instances.
        /// </summary>
        private ActorsBalancingModel ActorBalancingModel {
            get { return _characterManagementDialog.ActorBalancingModel; }
        }
        private CharacterManagementCallbacks CharacterManagementCallbacks {
            get { return _characterManagementDialog.CharacterManagementCallbacks; }
        }
        private EquipmentBalancingModel EquipmentBalancingModel {
            get { return _characterManagementDialog.EquipmentBalancingModel; }
        }
        private UpgradeEquipmentPreServerSignal UpgradeEquipmentPreServerSignal {
            get { return _characterManagementDialog.UpgradeEquipmentPreServerSignal; }
        }
        private UIManager UiManager {
            get { return _characterManagementDialog.UiManager; }
        }
        private CharacterPreviewWidget charPreviewWidget {
            get { return _characterManagementDialog.CharacterPreviewWidget; }
        }

        #endregion

        /// <summary>
        /// The root dialog must be stored first, because the relic slots Init call and the callback
        /// subscriptions below read the forwarding properties.
        /// </summary>
        public void Init(CharacterManagementDialog rootDialog) {
            _characterManagementDialog = rootDialog;

            characterStarsWidget = this.GetWidgetInstance<CharacterStarsWidget>();
            characterStarsWidget.Init(null, false, false);

            verticalSkillsWidget = this.GetWidgetInstance<CharacterManagementVerticalSkillsWidget>();
            verticalSkillsWidget.Init();

            characterManagementRelicSlotsWidget = this.GetWidgetInstance<CharacterManagementRelicSlotsWidget>();
            characterManagementRelicSlotsWidget.Init(EquipmentBalancingModel, CharacterManagementCallbacks, UpgradeEquipmentPreServerSignal, _characterManagementDialog.rectTransform());

            progressBarWithExtraWithInfoWidget = this.GetWidgetInstance<ProgressBarWithExtraWithInfoWidget>();
            heroNameRankLevelWidget = this.GetWidgetInstance<HeroNameRankLevelWidget>();
            characterStatsWithBarWidget = this.GetWidgetInstance<CharacterStatsWithBarWidget>();

            characterInfoIconsWidget = this.GetWidgetInstance<CharacterInfoIconsWidget>();
            characterInfoIconsWidget.Init(true, false, false);
            tyrannyRewardWidget = this.GetWidgetInstance<TyranyRewardWidget>();

            // setup Buttons:

            promotionButton = GetButtonByContainerName("PromotionButtonContainer");
            // The localized labels set here are only initial values. HideOrRevealButtons rewrites
            // the promotion, chaos merge and upgrade labels whenever a hero is selected.
            promotionButton.text = global::Core.Localization.Localize.Text("characterManagement_dialog_button_evolution");
            promotionButton.onClick.AddListener(OpenPromotionDialog);

            chaosMergeButton = GetButtonByContainerName("ChaosMergeButtonContainer");
            chaosMergeButton.text = global::Core.Localization.Localize.Text("characterManagement_dialog_button_combination");
            chaosMergeButton.onClick.AddListener(OpenChaosMergeDialog);

            relicButton = GetButtonByContainerName("RelicManagementButtonContainer");
            relicButton.text = global::Core.Localization.Localize.Text("characterManagement_dialog_button_equipment");
            relicButton.onClick.AddListener(OpenEquipmentDialog);

            upgradeButton = GetButtonByContainerName("UpgradeButtonContainer");
            upgradeButton.text = global::Core.Localization.Localize.Text("characterManagement_dialog_button_fusion");
            upgradeButton.onClick.AddListener(OpenUpgradeDialog);

            // The 'as' cast yields null if this container holds a plain UIButton, and the next
            // line would then throw. The container must therefore hold a UIBadgeButton.
            assignUpgradePointsButton = GetButtonByContainerName("AssignPointsButtonContainer") as UIBadgeButton;
            assignUpgradePointsButton.text = global::Core.Localization.Localize.Text("characterManagement_dialog_button_upgrade_points");
            assignUpgradePointsButton.onClick.AddListener(OpenAssignUpgradePointsDialog);

            // Fires the advisor trigger for this screen once per Init, not on every show.
            Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.CharacterManagement);

            // These three subscriptions are removed in Destroy, so the two lists of callbacks must
            // stay in step.
            CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.AddListener(OnHeroUpgradePointsSuccess);
            CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.AddListener(OnHeroUpgradePointsFailure);
            CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.AddListener(OnRelicUpgradeSuccess);
            CheckGuideStep();
        }

        /// <summary>
        /// This is the only button handler that tolerates a null selection. It hands
        /// UpdateInfoCallback to the popup so that badge and button state refresh after points are
        /// spent.
        /// </summary>
        private void OpenAssignUpgradePointsDialog() {
            if (selectedIcon != null) {
                UiManager.Show(UiElementNames.CHARACTER_ASSIGN_UPGRADE_POINTS_POPUP,
                        new CharacterAssignUpgradePointsPopupVO(selectedIcon.ActorDataModel, UpdateInfoCallback), _characterManagementDialog.rectTransform());
            }
        }

        #region Tutorial

        private void CheckGuideStep() {
            bool isQuipTut = QuestGuideHelper.IsStep("LevelUpRelic") || QuestGuideHelper.IsStep("EquipRelic") || QuestGuideHelper.IsStep("EquipmentDialog");
            Debug.LogWarning("IMPLEMENT BUTTON BLINKING FOR TUTORIAL STEPS!");
            bool isUpgradeTut = QuestGuideHelper.IsStep("CharUpgrade");
            bool isChaosMergeTut = QuestGuideHelper.IsStep("CharChaosMerge");
            bool isPromotionTut = QuestGuideHelper.IsStep("CharPromotion");
        }

        #endregion

        #region callbacks

        /// <summary>
        /// Fired when the dialog is shown again
        /// </summary>
        private void OnEnable() {
            // OnEnable and OnDisable follow the gameObject.SetActive calls in OnShow and OnHide.
            // The same key on both sides brackets one tracking span per visible period.
            Things.Get<TrackingManager>().StartPerformanceTracking("CHARACTER_MANAGEMENT_DIALOG");
        }

        private void OnDisable() {
            Things.Get<TrackingManager>().StopPerformanceTracking("CHARACTER_MANAGEMENT_DIALOG");
        }

        /// <summary>
        /// Passed as the return callback to the equipment dialog. It refreshes only what equipment
        /// changes can affect (icon, info icons, relic slots, badge and buttons), not the stars,
        /// progress bar or stats.
        /// </summary>
        private void OnReenterDialog() {
            selectedIcon.UpdateWithData(selectedIcon.ActorDataModel);
            UpdateCharacterInfoIcons();
            UpdateEquipmIcons();
            UpdateAssignPointsButton();
            HideOrRevealButtons();
        }

        /// <summary>
        /// The means of updating everything related to a character
        /// </summary>
        /// <param name="pActorDataModel">The selected character</param>
        /// <param name="pIconWidget">The icon of the selected character</param>
        public void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget) {
            // The previous icon is unhighlighted before the field is overwritten, so only one icon
            // in the list shows as selected.
            DeselectCurrentView();
            selectedIcon = pIconWidget;
            pIconWidget.SetSelection(true);

            charPreviewWidget.Set3DPreview(selectedIcon.ActorDataModel);

            //update the stars widget
            List<ActorDataModel> listOfActors = ActorBalancingModel.GetAllActorVOsAtMaxLevelByCollectorID(pActorDataModel.CollectorID);
            // The first and last entries of the max-level list are passed as the star bounds; an
            // empty list would throw here. Example: entries with 3, 4 and 5 stars for a 4-star
            // hero give ConfigStars(4, 3, 5).
            characterStarsWidget.ConfigStars(pActorDataModel.Stars, listOfActors[0].Stars, listOfActors[listOfActors.Count - 1].Stars);

            // Resets the bar before SetInfo so that no earlier hero's level carries over. With
            // animate set to false, the new values appear at once.
            progressBarWithExtraWithInfoWidget.ResetLevel();

            // xpForNextLevel is the requirement for the level after the current one. For example,
            // a hero at upgrade level 7 shows progress toward the xp required for level 8.
            progressBarWithExtraWithInfoWidget.SetInfo(new ProgressBarWithExtraVO {
                currentLevel = pActorDataModel.GetLevel(ELevelLikeThing.UPGRADE),
                maxLevel = pActorDataModel.GetMaxLevel(ELevelLikeThing.UPGRADE),
                currentXp = pActorDataModel.GetXp(ELevelLikeThing.UPGRADE),
                xpIncrease = 0,
                xpForNextLevel = pActorDataModel.GetRequiredXpForUpgradeLevel(pActorDataModel.GetLevel(ELevelLikeThing.UPGRADE) + 1),
                maxLevelTextId = "characterManagement_upgrade_upgrade_maxlevel_reached_label",
                animate = false
            }, "characterManagement_upgrade_progress_title");

            heroNameRankLevelWidget.SetInfo(pActorDataModel);
            characterStatsWithBarWidget.SetInfo(pActorDataModel);
            verticalSkillsWidget.SetInfo(pActorDataModel);

            UpdateCharacterInfoIcons();
            UpdateEquipmIcons();
            UpdateAssignPointsButton();
            HideOrRevealButtons();

            CheckGuideStep();
            HideOrRevealButtons();
        }

        /// <summary>
        /// Installed as the list filter in OnShow. Only ActorDataModels of the Elementals faction
        /// are rejected; null or any other data type passes.
        /// </summary>
        public bool FilterExstension(System.Object data) {
            ActorDataModel m = data as ActorDataModel;
            if(m != null) {
                return m.FactionType != EFactionType.Elementals;
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// A no-op when nothing has been selected yet, which is the case on the first OnHeroSelect.
        /// </summary>
        private void DeselectCurrentView() {
            if(selectedIcon == null) {
                return;
            }
            selectedIcon.SetSelection(false);
        }

        /// <summary>
        /// Guards only the model, not the icon, so a selection must already exist when this is
        /// called.
        /// </summary>
        private void UpdateEquipmIcons() {
            if(selectedIcon.ActorDataModel != null) {
                characterManagementRelicSlotsWidget.UpdateWithSlots(selectedIcon.ActorDataModel.EquipmentSlots);
            }
        }

        /// <summary>
        /// Opens the evolve dialog
        /// </summary>
        private void OpenPromotionDialog() {
            // Any false result from CanPromote shows the generic not-enough-resources error.
            // HideOrRevealButtons also makes the button non-interactable in that state.
            if(selectedIcon.ActorDataModel.CanPromote()) {
                QuestGuideHelper.ResetStep("CharPromotion");
                _characterManagementDialog.ShowPromotion(selectedIcon.ActorDataModel);
            }
            else {
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES));
            }
        }

        /// <summary>
        /// Opens the upgrade dialog
        /// </summary>
        private void OpenUpgradeDialog() {
            if(selectedIcon.ActorDataModel.CanUpgrade()) {
                QuestGuideHelper.ResetStep("CharUpgrade");
                _characterManagementDialog.ShowUpgrade(selectedIcon.ActorDataModel);
            }
            else {
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES));
            }
        }

        /// <summary>
        /// Opens the chaos merger (mix chars) dialog
        /// </summary>
        private void OpenChaosMergeDialog() {
            if(selectedIcon.ActorDataModel.CanChaosMerge()) {
                QuestGuideHelper.ResetStep("CharChaosMerge");
                _characterManagementDialog.ShowChaosMerge(selectedIcon.ActorDataModel);
            }
            else {
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES));
            }
        }

        /// <summary>
        /// Opens the relic dialog of the selected character
        /// </summary>
        private void OpenEquipmentDialog() {
            // Unlike the other three dialogs, this one opens without a precondition check.
            // OnReenterDialog is passed so that this tab refreshes when the equipment dialog
            // returns.
            QuestGuideHelper.ResetStep("EquipmentDialog");
            UiManager.Show(UiElementNames.CHARACTER_EQUIPMENT_DIALOG,
                                new CharacterEquipmentDialogVO(OnReenterDialog, selectedIcon.ActorDataModel));
        }

        #region destroy and hide / show

        /// <summary>
        /// Tears down what Init set up: the relic slots widget, button and callback listeners, and
        /// running progress bar animations. It also resets the quest-guide steps this tab touches.
        /// </summary>
        public void Destroy() {
            characterManagementRelicSlotsWidget.Destroy();

            promotionButton.onClick.RemoveListener(OpenPromotionDialog);
            chaosMergeButton.onClick.RemoveListener(OpenChaosMergeDialog);
            upgradeButton.onClick.RemoveListener(OpenUpgradeDialog);
            relicButton.onClick.RemoveListener(OpenEquipmentDialog);

            CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
            CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);
            CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.RemoveListener(OnRelicUpgradeSuccess);

            progressBarWithExtraWithInfoWidget.KillAnimations();

            ResetAllQuestGuide();
        }

        public void OnShow() {
            // Activating the object also fires OnEnable, which starts performance tracking.
            gameObject.SetActive(true);

            //Currency display
            _characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Clear();
            _characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Add(1);
            _characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Add(2);
            _characterManagementDialog.UiManager.ShowCurrencies(new List<int>{1, 2});

            //Help panel
            _characterManagementDialog.BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Heroes_Heroes;

            //Setup CharacterList
            _characterManagementDialog.MainCharacterListWidget.SetFilterExtensionFunction(FilterExstension);

            // This is Unity's implicit bool on UnityEngine.Object, which is false both for null
            // and for an icon whose object has been destroyed.
            if(selectedIcon) {
                int index = _characterManagementDialog.MainCharacterListWidget.GetIndex(selectedIcon);
                // A -1 index means the remembered icon is no longer in the filtered list, so
                // selection falls back to the first filtered character, as it does when no icon is
                // remembered.
                if(index > -1) {
                    _characterManagementDialog.MainCharacterListWidget.SelectByIndex(index);
                }
                else {
                    _characterManagementDialog.MainCharacterListWidget.SelectFirstFilteredCharacterByIndex(0);
                }
            }
            else {
                _characterManagementDialog.MainCharacterListWidget.SelectFirstFilteredCharacterByIndex(0);
            }
            // Every show forces the Elementals toggle off and makes it visible. OnHide hides it
            // again, so it appears only while this tab is active.
            _characterManagementDialog.MainCharacterListWidget.ToggleOffElementals();
            _characterManagementDialog.MainCharacterListWidget.SetElementalsToggleVisible(true);
        }

        public void OnHide() {
            gameObject.SetActive(false);

            _characterManagementDialog.MainCharacterListWidget.SetElementalsToggleVisible(false);
        }

        private void ResetAllQuestGuide() {
            QuestGuideHelper.ResetStep("CharPromotion");
            QuestGuideHelper.ResetStep("CharChaosMerge");
            QuestGuideHelper.ResetStep("EquipmentDialog");
            QuestGuideHelper.ResetStep("CharUpgrade");
        }

        #endregion

        #endregion callbacks

        #region networking

        /// <summary>
        /// A lighter refresh than OnHeroSelect that covers only what spending upgrade points can
        /// change: info icons, badge and button states.
        /// </summary>
        private void UpdateInfoCallback() {
            UpdateCharacterInfoIcons();
            UpdateAssignPointsButton();
            HideOrRevealButtons();
        }

        private void UpdateAssignPointsButton() {
            // The badge is on only while the selected hero has more than zero unspent points, and
            // it is cleared when nothing is selected.
            assignUpgradePointsButton.SetBadgeActive(selectedIcon != null && selectedIcon.ActorDataModel.GetUnspentPoints() > 0);
        }

        private void OnHeroUpgradePointsSuccess(ActorDataModel actor) {
            UpdateInfoCallback();
        }

        /// <summary>
        /// A failed request refreshes too, so the display matches whatever state the model holds
        /// after the error.
        /// </summary>
        private void OnHeroUpgradePointsFailure(int errCode) {
            UpdateInfoCallback();
        }

        private void OnRelicUpgradeSuccess(LevelUpEquipItemVO eqipVo) {
            // A result with zero tyranny leaves the reward widget untouched. The widget's parent
            // is activated because the widget itself sits inside a hidden container.
            if(eqipVo.TyrannyEarned > 0) {
                tyrannyRewardWidget.transform.parent.gameObject.SetActive(true);
                tyrannyRewardWidget.Initialize(eqipVo.TyrannyEarned);
            }
        }

        #endregion networking

        #region helpers

        private void UpdateCharacterInfoIcons() {
            characterInfoIconsWidget.UpdateData(selectedIcon.ActorDataModel);
        }

        /// <summary>
        /// Buttons are disabled rather than hidden. The promotion and chaos merge labels switch to
        /// the max-level text through their IsMaxed checks. The upgrade label instead keys off
        /// CanUpgrade, so it shows the max-level text whenever an upgrade is not possible.
        /// </summary>
        private void HideOrRevealButtons() {
            if(selectedIcon != null) {
                promotionButton.interactable = selectedIcon.ActorDataModel.CanPromote();
                chaosMergeButton.interactable = selectedIcon.ActorDataModel.CanChaosMerge();
                upgradeButton.interactable = selectedIcon.ActorDataModel.CanUpgrade();

                // display max level stuff if maxed
                promotionButton.text = selectedIcon.ActorDataModel.IsPromotionMaxed()
                                    ? global::Core.Localization.Localize.Text("equipmentDialog_maxLevelReached")
                                    : global::Core.Localization.Localize.Text("characterManagement_dialog_button_evolution");

                chaosMergeButton.text = selectedIcon.ActorDataModel.IsChaosMergeMaxed()
                                    ? global::Core.Localization.Localize.Text("equipmentDialog_maxLevelReached")
                                    : global::Core.Localization.Localize.Text("characterManagement_dialog_button_combination");

                upgradeButton.text = selectedIcon.ActorDataModel.CanUpgrade()
                                    ? global::Core.Localization.Localize.Text("characterManagement_dialog_button_fusion")
                                    : global::Core.Localization.Localize.Text("equipmentDialog_maxLevelReached");
            }
        }

        #endregion helpers
    }
}
