/*
 * Drives the combat HUD from combat callbacks and signals: `Initialize` subscribes to them, sets
 * up the child skills view and the alliance chat widget, and configures the toggles. It also lays
 * out one marker per wave and writes the chapter label. Each start-next-wave callback tweens the
 * progress bar to the share of waves passed and, when the tween ends, plays the beaten animation
 * on the marker for that wave. `Update` refreshes the combat timer only between combat start and
 * end. The end-of-combat pre-server signal hides the panel, and `OnDestroy` unsubscribes
 * everything `Initialize` added.
 */
using Core.Localization;
using DG.Tweening;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.RockyCore.Preferences.Model;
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
    class CombatPanel : AViewController<CombatPanelVO> {
        [Inject] public CombatCallbacks CombatCallbacks { get; set; }
        [Inject] public SwitchDoubleTimeSignal SwitchDoubleTimeSignal { get; set; }
        [Inject] public ICombatTimeService CombatTimeService { get; set; }
        [Inject] public CombatModel CombatModel { get; set; }
        [Inject] public EndCombatPreServerSignal EndCombatPreServerSignal { get; set; }
        [Inject] public AccountDataModel AccountDataModel { get; set; }

        /// <summary>
        /// One-based count of the wave whose completion the next progress update will show;
        /// `UpdateProgress` raises it right after starting each tween.
        /// </summary>
        private int currentWave = 1;
        private bool isDoubleTime;
        private bool isAutoSkillActivated;
        /// <summary>
        /// Kept so `OnFinishUpdateProgress` can take the finished tween back out of the Combat
        /// tween group.
        /// </summary>
        private Tweener progressTweener;

        [SerializeField]
        private Text chapterNumber;

        [SerializeField]
        private Slider levelProgressBar;

        [SerializeField]
        private Toggle autoToggle;

        [SerializeField]
        private Toggle doubleTimeToggle;

        [SerializeField]
        private Text combatTimeText;

        [SerializeField]
        private RectTransform levelContentRectTransform;

        [SerializeField]
        private UIPlaySoundComponent levelProgressSoundComponent;

        /// <summary>
        /// `SetStageProgress` indexes this from 0 to `WavesCount - 1`, so the array needs at least
        /// `WavesCount` entries.
        /// </summary>
        [SerializeField]
        private ProgressStage[] levelProgressStages;

        /// <summary>
        /// `UpdatePanelState` shows or hides this section together with the combat timer text.
        /// </summary>
        [Header("Batlle of Titans Config")]
        [SerializeField]
        private GameObject starRatingSection;

        [SerializeField]
        private GameObject waveProgressionSection;

        /// <summary>
        /// Found among the child components during `Initialize`, so it is null before that runs.
        /// </summary>
        public SkillsViewController SkillViewController { get; private set; }
        private AllianceChatNotificationWidget allianceChatNotificationWidget;

        /// <summary>
        /// Listeners and child views are all set up before `CombatPanelInitializedCallback` is
        /// dispatched at the end.
        /// </summary>
        public override void Initialize() {
            CombatCallbacks.StartNextWaveCallback.AddListener(UpdateProgress);
            CombatCallbacks.UpdateCombatButtonsStateCallback.AddListener(UpdateButtonsState);
            CombatCallbacks.UpdateCombatPanelStateCallback.AddListener(UpdatePanelState);
            CombatCallbacks.ActorSpawnedCallback.AddListener(OnActorSpawned);
            CombatCallbacks.ForceAutoSkillToggle.AddListener(OnForceAutoSkillToggle);
            CombatCallbacks.ForceDoubleTimeToggle.AddListener(OnForceDoubleTimeToggle);
            SkillViewController = GetComponentInChildren<SkillsViewController>();
            SkillViewController.Init();    
            allianceChatNotificationWidget = GetWidgetInstance<AllianceChatNotificationWidget>();
            allianceChatNotificationWidget.Initialize(AccountDataModel.AllianceModel, UiManager);
            ConfigureInitialState();
            EndCombatPreServerSignal.AddListener(OnCombatEnded);

            //Wave no configuration
            var stageAddress = CombatModel.CombatVO.StageAddress;
            // A missing stage address gives a fixed label. Otherwise the zero-based world and
            // stage IDs are shown one-based, e.g. `WorldID` 0 and `StageID` 4 give 1›5, with the
            // world part in a size-42 rich-text tag.
            if(stageAddress == null)
                chapterNumber.text = "<size=42>1›</size>0";
            else
                chapterNumber.text = $"<size=42>{stageAddress.WorldID + 1}›</size>{stageAddress.StageID + 1}";

            //Timer text configuration
            combatTimeText.text = LocalizeHelper.Duration(0);

            CombatCallbacks.CombatPanelInitializedCallback.Dispatch();
        }

        /// <summary>
        /// The preference defaults to false. Until it is true, the toggle listeners are not
        /// attached here, so toggle changes are not forwarded by this panel.
        /// </summary>
        private void ConfigureInitialState() {
            var preferencesModel = Things.Get<IAccountPreferenceModel>();
            bool hasCompletedBattleOfTitans = preferencesModel.GetBool(EPreferenceKey.IsBattleOfTitansDone, false);

            if(hasCompletedBattleOfTitans) {
                doubleTimeToggle.onValueChanged.AddListener(OnDoubleTimeValueChanged);
                autoToggle.onValueChanged.AddListener(OnAutoSkillValueChanged);
                // Listeners are added first, and setting `isOn` fires `onValueChanged` when the
                // value changes. So an initial value that differs from the toggle's serialized
                // state is dispatched straight away.
                doubleTimeToggle.isOn = isDoubleTime = Properties.DoubleTimeEnabled;
                autoToggle.isOn = isAutoSkillActivated = Properties.AutoSkillEnabled;
            }

            // Runs whether or not the preference is set, so the wave markers are always laid out.
            SetStageProgress();
        }

        protected override void OnDestroy() {
            CombatCallbacks.StartNextWaveCallback.RemoveListener(UpdateProgress);
            CombatCallbacks.UpdateCombatButtonsStateCallback.RemoveListener(UpdateButtonsState);
            CombatCallbacks.UpdateCombatPanelStateCallback.RemoveListener(UpdatePanelState);
            CombatCallbacks.ActorSpawnedCallback.RemoveListener(OnActorSpawned);
            CombatCallbacks.ForceAutoSkillToggle.RemoveListener(OnForceAutoSkillToggle);
            CombatCallbacks.ForceDoubleTimeToggle.RemoveListener(OnForceDoubleTimeToggle);
            doubleTimeToggle.onValueChanged.RemoveListener(OnDoubleTimeValueChanged);
            autoToggle.onValueChanged.RemoveListener(OnAutoSkillValueChanged);
            EndCombatPreServerSignal.RemoveListener(OnCombatEnded);

            base.OnDestroy();    
        }

        /// <summary>
        /// Only heroes get a skills entry; their slot ID, active skill descriptions, data model and
        /// combat-stat callbacks go into it.
        /// </summary>
        private void OnActorSpawned(ActorController pActorController) {
            if (pActorController.ActorType != EActorType.Hero)
                return;

            var skillsPanelVO = new SkillsPanelVO(pActorController.SlotID, pActorController.GetAllActiveSkillDescriptions(), pActorController.actorDataModel, pActorController.CombatStats.Callbacks);
            SkillViewController.Add(skillsPanelVO);
        }

        /// <summary>
        /// Hiding a toggle's `GameObject` leaves its `isOn` and the last dispatched value
        /// unchanged.
        /// </summary>
        private void UpdateButtonsState(bool pIsDoubleTimeEnabled, bool pIsAutoAttackEnabled, bool pIsSkillsPanelEnabled) {
            if (pIsSkillsPanelEnabled) {
                SkillViewController.Activate();
            } else {
                SkillViewController.Deactivate();
            }

            autoToggle.gameObject.SetActive(pIsAutoAttackEnabled);
            doubleTimeToggle.gameObject.SetActive(pIsDoubleTimeEnabled);
        }

        /// <summary>
        /// Wave progression and the chapter label go together, as do star rating and the combat
        /// timer.
        /// </summary>
        private void UpdatePanelState(bool pWaveProgression, bool pStarRating) {
            waveProgressionSection.SetActive(pWaveProgression);
            chapterNumber.gameObject.SetActive(pWaveProgression);

            starRatingSection.SetActive(pStarRating);
            combatTimeText.gameObject.SetActive(pStarRating);
        }

        /// <summary>
        /// Marker i sits at `(i + 1) / WavesCount` of the content width. With a width of 600 and 3
        /// waves the markers land at 200, 400 and 600, so the last one is at the right edge. With 0
        /// waves the loop does nothing.
        /// </summary>
        private void SetStageProgress() {
            float contentSize = levelContentRectTransform.sizeDelta.x;

            for (var i = 0; i < Properties.WavesCount; i++) {
                levelProgressStages[i].gameObject.SetActive(true);
                levelProgressStages[i].SetWaveNumber(i + 1);
                var anchoredPosX = (float)(i + 1) / Properties.WavesCount * contentSize;
                levelProgressStages[i].rectTransform().anchoredPosition = new Vector2(anchoredPosX, 0);
            }
        }
		
		public void OnChatClick() {
        }

        //UI Button Callbacks
        public void OnPauseClick() {
            // Combat time is paused as the pause popup opens.
            UiManager.Show(UiElementNames.PAUSE_POPUP, new PausePopupVO(Properties.CanQuitGame), null);
            CombatTimeService.SetPaused(true);
        }

        /// <summary>
        /// Setting `isOn` goes through `onValueChanged`, so a forced change reaches
        /// `OnDoubleTimeValueChanged` and its signal only if the listener was attached and the
        /// value actually changes.
        /// </summary>
        private void OnForceDoubleTimeToggle(bool pEnabled) {
            doubleTimeToggle.isOn = pEnabled;
        }

        public void OnDoubleTimeValueChanged(bool pIsOn) {
            isDoubleTime = pIsOn;
            SwitchDoubleTimeSignal.Dispatch(isDoubleTime);
        }

        private void OnForceAutoSkillToggle(bool pEnabled) {
            autoToggle.isOn = pEnabled;
        }

        public void OnAutoSkillValueChanged(bool pIsOn) {
            isAutoSkillActivated = pIsOn;
            CombatCallbacks.SwitchAutoSkillCallback.Dispatch(isAutoSkillActivated);
        }

        /// <summary>
        /// Example: `currentWave` 2 with 4 waves tweens the bar to 0.5 over 2 seconds, then
        /// `currentWave` becomes 3.
        /// </summary>
        private void UpdateProgress() {
            var destinyValue = currentWave / (float)Properties.WavesCount;
            progressTweener = levelProgressBar.DOValue(destinyValue, 2).OnComplete(OnFinishUpdateProgress);
            DOTweenHelper.Add(progressTweener, ETweenGroup.Combat);

            PlayProgressSFX();

            currentWave++;
        }

        /// <summary>
        /// `currentWave` was already raised when the tween started, so `currentWave - 2` is the
        /// zero-based marker of the wave just shown. For example, the first tween leaves
        /// `currentWave` at 2 and animates marker 0.
        /// </summary>
        private void OnFinishUpdateProgress() {
            levelProgressStages[currentWave - 2].PlayBeatenAnimation();
            DOTweenHelper.Remove(progressTweener, ETweenGroup.Combat);
            progressTweener = null;
        }

        /// <summary>
        /// Runs every frame while the panel is active; the timer text stops changing once combat
        /// ends or the panel is hidden.
        /// </summary>
        public void Update() {
            if (CombatModel.HasCombatStarted && !CombatModel.HasCombatEnded)
                UpdateCombatTime();
        }

        private void UpdateCombatTime() {
            combatTimeText.text = LocalizeHelper.Duration(CombatTimeService.CurrentRealTime);
        }

        private void PlayProgressSFX() {
            // The sound component is optional; without one the progress update is silent.
            if (levelProgressSoundComponent != null) {
                levelProgressSoundComponent.Play();
            }
        }

        /// <summary>
        /// Deactivating the object also stops `Update` from running.
        /// </summary>
        private void OnCombatEnded() {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Back acts the same as the pause button.
        /// </summary>
        public override void OnBackClick() {
            OnPauseClick();
        }
    }
}
