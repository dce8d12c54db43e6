/*
 * Shows the fighting-pit combat HUD, with the local player's name and level and the opponent's
 * name and level. The opponent's values come from the level transition model. `Initialize`
 * subscribes to combat callbacks and the end-of-combat signal, fills the player info, resets the
 * timer and wires the double-time and auto-skill toggles. It then dispatches the panel-initialized
 * callback. Toggle changes, whether from the user or forced by callbacks, are stored and forwarded
 * as signals. `Update` refreshes the timer while combat runs, and the end signal hides the panel.
 */
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PauseDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.ViewController {
    class FightingPitCombatPanel : AViewController<CombatPanelVO> {
        /// <summary>
        /// Two properties of the same type are injected: this one fills player one's name and
        /// level, and `AccountDataModel` feeds the alliance chat widget.
        /// </summary>
        [Inject] public AccountDataModel AccountModel { get; set; }
        [Inject] public SwitchDoubleTimeSignal SwitchDoubleTimeSignal { get; set; }
        [Inject] public ICombatTimeService CombatTimeService { get; set; }
        [Inject] public EndCombatPreServerSignal EndCombatPreServerSignal { get; set; }
        [Inject] public LevelTransitionModel LevelTransitionModel { get; set; }
        [Inject] public CombatCallbacks CombatCallbacks { get; set; }
        [Inject] public CombatModel CombatModel { get; set; }
        [Inject] public AccountDataModel AccountDataModel { get; set; }

        [SerializeField]
        private TextMeshProUGUI playerName1;

        [SerializeField]
        private TextMeshProUGUI playerLevel1;

        [SerializeField]
        private TextMeshProUGUI playerName2;

        [SerializeField]
        private TextMeshProUGUI playerLevel2;

        [SerializeField]
        private Image autoButtonImage;

        [SerializeField]
        private Toggle autoToggle;

        [SerializeField]
        private Image doubleTimeButtonImage;

        [SerializeField]
        private Toggle doubleTimeToggle;

        [SerializeField]
        private Text combatTimeText;

        bool isDoubleTime;
        bool isAutoSkillActivated;

        SkillsViewController skillViewController;
        AllianceChatNotificationWidget allianceChatNotificationWidget;

        /// <summary>
        /// Unlike `CombatPanel`, the toggles are wired with no preference check, and there is no
        /// wave progress or chapter label.
        /// </summary>
        public override void Initialize() {
            EndCombatPreServerSignal.AddListener(OnCombatEnded);
            CombatCallbacks.UpdateCombatButtonsStateCallback.AddListener(UpdateButtonsState);
            CombatCallbacks.ActorSpawnedCallback.AddListener(OnActorSpawned);
            CombatCallbacks.ForceAutoSkillToggle.AddListener(OnForceAutoSkillToggle);
            CombatCallbacks.ForceDoubleTimeToggle.AddListener(OnForceDoubleTimeToggle);
            skillViewController = GetComponentInChildren<SkillsViewController>();
            skillViewController.Init();

            //Fill Info
            playerName1.text = AccountModel.AccountDataVo.Name;
            playerLevel1.text = global::Core.Localization.Localize.Number(AccountModel.PlayerLevel);

            // `GetData` returns an object. A null leaves the prefab's text in place, and otherwise
            // the value is cast directly, so it must be stored as a string.
            var playerName2Data = LevelTransitionModel.GetData(ETransitionDataType.GuestName);
            if(playerName2Data != null) playerName2.text = (string)playerName2Data;

            // The level has to be stored as a boxed int for the cast to succeed.
            var playerLevel2Data = LevelTransitionModel.GetData(ETransitionDataType.GuestLvl);
            if(playerLevel2Data != null) playerLevel2.text = global::Core.Localization.Localize.Number((int)playerLevel2Data);

            //Timer text configuration
            combatTimeText.text = LocalizeHelper.Duration(0);

            allianceChatNotificationWidget = GetWidgetInstance<AllianceChatNotificationWidget>();
            allianceChatNotificationWidget.Initialize(AccountDataModel.AllianceModel, UiManager);

            doubleTimeToggle.onValueChanged.AddListener(OnDoubleTimeValueChanged);
            autoToggle.onValueChanged.AddListener(OnAutoSkillValueChanged);
            // Listeners are attached first, so assigning `isOn` dispatches the initial value
            // whenever it differs from the toggle's serialized state.
            doubleTimeToggle.isOn = isDoubleTime = Properties.DoubleTimeEnabled;
            autoToggle.isOn = isAutoSkillActivated = Properties.AutoSkillEnabled;

            // Dispatched last, after all subscriptions, info fields and toggles are set.
            CombatCallbacks.CombatPanelInitializedCallback.Dispatch();
        }

        /// <summary>
        /// Only heroes get a skills entry in the child skills view.
        /// </summary>
        private void OnActorSpawned(ActorController pActorController) {
            if (pActorController.ActorType != EActorType.Hero)
                return;

            var skillsPanelVO = new SkillsPanelVO(pActorController.SlotID, pActorController.GetAllActiveSkillDescriptions(), pActorController.actorDataModel, pActorController.CombatStats.Callbacks);
            skillViewController.Add(skillsPanelVO);
        }

        /// <summary>
        /// Unsubscribes the combat callbacks and end signal added in `Initialize` before the base
        /// teardown.
        /// </summary>
        protected override void OnDestroy() {
            CombatCallbacks.UpdateCombatButtonsStateCallback.RemoveListener(UpdateButtonsState);
            CombatCallbacks.ActorSpawnedCallback.RemoveListener(OnActorSpawned);
            CombatCallbacks.ForceAutoSkillToggle.RemoveListener(OnForceAutoSkillToggle);
            CombatCallbacks.ForceDoubleTimeToggle.RemoveListener(OnForceDoubleTimeToggle);
            EndCombatPreServerSignal.RemoveListener(OnCombatEnded);
            base.OnDestroy();
        }

        //UI Button Callbacks
        public void OnPauseClick() {
            // Pauses combat time as the pause popup opens.
            UiManager.Show(UiElementNames.PAUSE_POPUP, new PausePopupVO(Properties.CanQuitGame), null);
            CombatTimeService.SetPaused(true);
        }

        /// <summary>
        /// Routed through `onValueChanged`, so a forced change is dispatched like a user change
        /// when the value differs.
        /// </summary>
        private void OnForceDoubleTimeToggle(bool pEnabled) {
            doubleTimeToggle.isOn = pEnabled;
        }

        /// <summary>
        /// Stores the new state and broadcasts it through the double-time signal.
        /// </summary>
        public void OnDoubleTimeValueChanged(bool pIsOn) {
            isDoubleTime = pIsOn;
            SwitchDoubleTimeSignal.Dispatch(isDoubleTime);
        }

        private void OnForceAutoSkillToggle(bool pEnabled) {
            autoToggle.isOn = pEnabled;
        }

        /// <summary>
        /// Stores the new state and dispatches it on `SwitchAutoSkillCallback`.
        /// </summary>
        public void OnAutoSkillValueChanged(bool pIsOn) {
            isAutoSkillActivated = pIsOn;
            CombatCallbacks.SwitchAutoSkillCallback.Dispatch(isAutoSkillActivated);
        }

        /// <summary>
        /// Called each frame while the panel is active; the timer only updates between combat start
        /// and end.
        /// </summary>
        public void Update() {
            if (CombatModel.HasCombatStarted && !CombatModel.HasCombatEnded)
                UpdateCombatTime();
        }

        /// <summary>
        /// Hiding a toggle's `GameObject` does not change its `isOn` or the last dispatched value.
        /// </summary>
        private void UpdateButtonsState(bool pIsDoubleTimeEnabled, bool pIsAutoAttackEnabled, bool pIsSkillsPanelEnabled) {
            if (pIsSkillsPanelEnabled) {
                skillViewController.Activate();
            } else {
                skillViewController.Deactivate();
            }

            autoToggle.gameObject.SetActive(pIsAutoAttackEnabled);
            doubleTimeToggle.gameObject.SetActive(pIsDoubleTimeEnabled);
        }

        private void UpdateCombatTime() {
            combatTimeText.text = LocalizeHelper.Duration(CombatTimeService.CurrentRealTime);
        }

        /// <summary>
        /// Hiding the panel also stops `Update`, so the timer freezes at its last value.
        /// </summary>
        private void OnCombatEnded() {
            gameObject.SetActive(false);
        }
    }
}
