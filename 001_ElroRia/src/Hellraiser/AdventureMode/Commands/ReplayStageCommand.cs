/*
 * Reopens team selection for the last attacked adventure stage by returning to the home scene.
 * Execute fills a dialog-opening transition op with that stage's enemies and localized title,
 * queues it against AdventureModeController, and only then dispatches the go-home signal. When the
 * dialog's play callback fires, it dispatches the pre-server combat start for the same stage
 * address. That callback also passes on the player's auto-skill and double-time preferences and
 * the expected HC1 amount from the dialog. Subclasses override the callback to start a different
 * stage while keeping the same dialog flow.
 */
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.Net.Commands;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Levels.Transition.TransitionOps;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog;
using ElroRia.RockyCore.Preferences.Enums;
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.Hellraiser.AdventureMode.Controllers;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    /// <summary>
    /// StrangeIoC command; every dependency below is property-injected before Execute runs.
    /// </summary>
    public class ReplayStageCommand : Command
    {
        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        [Inject]
        public GoToHomeSignal GoToHomeSignal { get; set; }

        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        /// <summary>
        /// Reused transition op; its Dialog and Properties are overwritten on every Execute.
        /// </summary>
        [Inject]
        public OpenDialogTransitionOp ShowTeamSelectionScreen { get; set; }

        [Inject]
        public StartAdventureModeCombatPreServerSignal StartAdventureModeCombatPreServerSignal { get; set; }
        
        [Inject]
        public IAccountPreferenceModel Preferences { get; set; }


        public override void Execute()
        {
            ShowTeamSelectionScreen.Dialog = UiElementNames.TEAM_MANAGEMENT_DIALOG;
            // The stage address must resolve to a stage VO, because its WorldID, ID and EnemyVOs
            // are read directly on the next line.
            var replaiedStageVo = AdventureModeModel.GetStageVO(AdventureModeModel.LastAttackedStageAddress);
            // The play callback is passed as a method group, so it binds to the virtual method and
            // a subclass override is what the dialog calls.
            ShowTeamSelectionScreen.Properties = new TeamManagementDialogVO(AdventureModeModel.LastAttackedStageAddress, OnTeamSelectionPlayButtonClicked, null, replaiedStageVo.EnemyVOs, LocalizeHelper.StageTitle(replaiedStageVo.WorldID, replaiedStageVo.ID), 0, true);
            // Registered before the go-home dispatch so the op is already queued when the
            // transition starts.
            LevelTransitionModel.AddPostTransitionOp(typeof(AdventureModeController), ShowTeamSelectionScreen);

            GoToHomeSignal.Dispatch();
        }

        /// <summary>
        /// Preferences are read when play is pressed, not when Execute ran, so toggles changed in
        /// between are honoured.
        /// </summary>
        protected virtual void OnTeamSelectionPlayButtonClicked(Currency expectedHC1Compensation)
        {
            StartAdventureModeCombatPreServerSignal.Dispatch(new VOs.StartAdventureModeCombatVO
            {
                StageAddress = AdventureModeModel.LastAttackedStageAddress,
                AutoSkillEnabled = Preferences.GetBool(EPreferenceKey.AutoSkillEnabled),
                DoubleTimeEnabled = Preferences.GetBool(EPreferenceKey.DoubleTimeEnabled),
                Hc1ExpectedAmount = expectedHC1Compensation
            });
        }
    }
}
