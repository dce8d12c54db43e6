/*
 * Sets up the main home scene. It shows the status bar and home panel, starts performance
 * tracking, sets the PvP and gacha lock icons, hooks the idle animator and runs the onboarding
 * adviser triggers, then dispatches HomeLoaded at the end of the frame. While a Dialogs-layer view
 * is open, it hides ObjectsToDisable and pauses tracking, switching between the OnOpenView and
 * OnCloseAllViews subscriptions so only one is attached at a time. The idle animator gets a random
 * animation whenever enough update time has accumulated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.FileLoading.Enums;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Home;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Quests.Commands;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Enums;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;

namespace ElroRia.Hellraiser.Home.Controllers
{
    public class HomeController : ASceneController
    {
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public TutorialCallbacks TutorialCallbacks { get; set; }

        [Inject]
        public SavePreferencesOnServerPreServerSignal SavePreferences { get; set; }

        /// <summary>
        /// Hidden while a Dialogs-layer view is open and shown again when all views close.
        /// </summary>
        [SerializeField]
        private GameObject ObjectsToDisable;

        /// <summary>
        /// Toggled by SetActive together with the home panel view.
        /// </summary>
        [SerializeField]
        private GameObject AllObjectsContainer;

        [SerializeField]
        private GameObject gachaLockIcon;

        [SerializeField]
        private GameObject pvpLockIcon;

        [SerializeField]
        private GameObject pvpHelmet;

        [SerializeField]
        private Animator pvpHelmtAnimator;

        [SerializeField]
        private GameObject gachaBadgeIcon;

        [SerializeField]
        private Animator zoeAnimator;

        /// <summary>
        /// Taken from zoeAnimator in Initialize; its exit and update events drive the random idle
        /// animations.
        /// </summary>
        private AnimationCallbackSMB zoeAnimationCallbackSmb;

        private TrackingManager trackingManager;

        /// <summary>
        /// Seconds accumulated from update callbacks since the last random animation.
        /// </summary>
        private float timeInIdle = 0;

        /// <summary>
        /// The first threshold is 20 seconds; each later one is drawn between 15 and 25.
        /// </summary>
        private float zoeRandomAnimationTime = 20f;

        public override void Initialize()
        {
            base.Initialize();

            // Starts in the listening-for-dialogs state; OnViewOpened swaps this subscription for
            // OnCloseAllViews.
            UiManager.OnOpenView += OnViewOpened;

            // Both panels receive this controller through their VOs.
            UiManager.Show(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE, new MainStatusBarPanelVO(this));
            UiManager.Show(UiElementNames.HOME_PANEL, new HomePanelVO(this));

            trackingManager = Things.Get<TrackingManager>();
            
            // The 3-frame delay defers both the end of load tracking and the start of performance
            // tracking for HOME.
            trackingManager.StopTrackingLoadingAfterFrames("HOME", 3);
            trackingManager.StartPerformanceTrackingAfterFrames("HOME", 3);

            // For default accounts this also registers itself to run again after account data
            // updates.
            CheckFightingPitState();
            CheckGachaState();

            zoeAnimationCallbackSmb = zoeAnimator.GetBehaviour<AnimationCallbackSMB>();
            zoeAnimationCallbackSmb.OnExit += OnExitState;
            zoeAnimationCallbackSmb.OnUpdate += OnUpdateState;

            GeneralCallbacks.WillChangeSceneCallback.AddListener(WillLeaveHome);
            
            UpdateGachaBadge();
            CheckTutorial();
            // Puts off the HomeLoaded dispatch until the end of the current frame, after all the
            // setup above.
            StartCoroutine(WaitEndOfFrame());
        }

        IEnumerator WaitEndOfFrame()
        {
            yield return new WaitForEndOfFrame();
            GeneralCallbacks.HomeLoaded.Dispatch();
        }

        /// <summary>
        /// The home panel may not be open, so its view is toggled only when found; the scene
        /// container is toggled in every case.
        /// </summary>
        public void SetActive(bool active)
        {
            AViewController homeView = UiManager.GetUIView(UiElementNames.HOME_PANEL);

            if (homeView != null)
            {
                homeView.gameObject.SetActive(active);
            }
            
            AllObjectsContainer.SetActive(active);
        }

        private void CheckTutorial()
        {
            IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
            AdviserManager adviserManager = Things.Get<AdviserManager>();
            
            // The preference is set as soon as the camp adviser is triggered, not when it exits,
            // so the trigger does not repeat while the flag stays true; the server save happens in
            // OnBattleOfTitansOver.
            if (!accountPreferenceModel.GetBool(EPreferenceKey.IsBattleOfTitansDone))
            {
                adviserManager.Trigger(EAdvisorTrigger.Camp, OnExitCallback : OnBattleOfTitansOver);
                accountPreferenceModel.SetBool(EPreferenceKey.IsBattleOfTitansDone, true);
            }

            // Runs on every Initialize after onboarding while the account is still default, and
            // each time it ends in the name prompt.
            if (AdventureModeModel.IsLastOnboardingStageFinished())
            {
                if(AccountDataModel.AccountDataVo.IsDefaultAccount)
                {
                    adviserManager.Trigger(EAdvisorTrigger.PvP, OnExitCallback : PromptEnterPlayerName);
                }
            }
        }

        /// <summary>
        /// Runs when the camp adviser exits: records the tutorial end, asks for the quest popup and
        /// saves preferences to the server.
        /// </summary>
        private void OnBattleOfTitansOver()
        {
            trackingManager.TrackClientFunnel(EClientFunnelStep.TUTORIAL_END);

            TutorialCallbacks.OpenQuestPopoupAfterBattleOfTitans.Dispatch();

            SavePreferences.Dispatch();
        }

        private void PromptEnterPlayerName()
        {
            UiManager.Show(UiElementNames.PLAYER_NAME_PROMPT_POPUP);
        }
        void UpdateGachaBadge()
        {
            // Read again on Initialize and whenever all views close, so a flag changed while views
            // were open shows up when they close.
            bool isNewGachaTicketAvailable = Things.Get<IAccountPreferenceModel>().GetBool(EPreferenceKey.IsNewGachaTicketAvailable);
            gachaBadgeIcon.SetActive(isNewGachaTicketAvailable);
        }

        /// <summary>
        /// Reverses OnViewOpened: listens for opened views again, shows the hidden objects,
        /// refreshes the badge and restarts tracking.
        /// </summary>
        protected void OnAllViewsClosed()
        {
            UiManager.OnCloseAllViews -= OnAllViewsClosed;
            UiManager.OnOpenView += OnViewOpened;
            ObjectsToDisable.SetActive(true);
            UpdateGachaBadge();
            trackingManager.StartPerformanceTracking("HOME");
        }

        private void OnViewOpened(AViewController view)
        {
            // Only Dialogs-layer views count, and after the first one this handler detaches, so
            // more dialogs opening before all close do not stop tracking again.
            if (view.Layer == ELayerName.Dialogs)
            {
                UiManager.OnCloseAllViews += OnAllViewsClosed;
                UiManager.OnOpenView -= OnViewOpened;
                ObjectsToDisable.SetActive(false);
                trackingManager.StopPerformanceTracking("HOME");
            }
        }

        protected override void OnDestroy()
        {
            // Removes every subscription made in Initialize or by the dialog swap, checking each
            // source for null first.
            if (GeneralCallbacks != null)
            {
                GeneralCallbacks.WillChangeSceneCallback.RemoveListener(WillLeaveHome);
            }

            if (AccountCallbacks != null)
            {
                AccountCallbacks.UpdateAccountDataSuccessCallback.RemoveListener(CheckFightingPitState);
            }

            if (UiManager != null)
            {
                UiManager.OnCloseAllViews -= OnAllViewsClosed;
                UiManager.OnOpenView -= OnViewOpened;
            }

            if (zoeAnimationCallbackSmb != null)
            {
                zoeAnimationCallbackSmb.OnExit -= OnExitState;
                zoeAnimationCallbackSmb.OnUpdate -= OnUpdateState;
            }

            base.OnDestroy();
        }

        public void WillLeaveHome()
        {
            trackingManager.StopPerformanceTracking("HOME");
        }

        private void CheckFightingPitState()
        {
            if (AccountDataModel.AccountDataVo.IsDefaultAccount)
            {
                // This listener is removed only in OnDestroy.
                AccountCallbacks.UpdateAccountDataSuccessCallback.AddListener(CheckFightingPitState);

                pvpLockIcon.SetActive(true);
                pvpHelmet.SetActive(false);
                pvpHelmtAnimator.enabled = false;  
            }
            else
            {
                pvpLockIcon.SetActive(false);
                pvpHelmet.SetActive(true);
                pvpHelmtAnimator.enabled = true;
            }
        }

        private void CheckGachaState()
        {
            // The gacha stays locked until the last tutorial stage is defeated.
            gachaLockIcon.SetActive(!AdventureModeModel.IsStageDefeated(AdventureModeModel.LastTutorialStage));
        }

        private void OnExitState(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Resets the animation selector to 0 whenever a state that carries the callback
            // behaviour exits.
            zoeAnimator.SetInteger("anim", 0);
        }

        private void OnUpdateState(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Time.deltaTime is added once for each update callback of a state that carries the
            // behaviour.
            timeInIdle += Time.deltaTime;

            if(timeInIdle > zoeRandomAnimationTime)
            {

                timeInIdle = 0;

                // The float Range includes both ends; for example, the first trigger comes once
                // more than 20 seconds have built up, and the next after a drawn value such as
                // 17.4.
                zoeRandomAnimationTime = UnityEngine.Random.Range(15f, 25f);

                // The integer Range excludes its maximum, so the value is 1, 2 or 3.
                zoeAnimator.SetInteger("anim", UnityEngine.Random.Range(1, 4));
            }
        }
    }
}
