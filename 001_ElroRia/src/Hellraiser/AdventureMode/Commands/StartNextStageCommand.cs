/*
 * Reuses the replay flow unchanged up to the play button, then starts the stage after the last
 * attacked one instead of repeating it. The next stage comes from the model and is stored as the
 * current attack target before the combat-start signal goes out.
 */
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    public class StartNextStageCommand : ReplayStageCommand
    {
        protected override void OnTeamSelectionPlayButtonClicked(Currency expectedHC1Compensation)
        {
            StageAddress nextStage = AdventureModeModel.GetNextStage(AdventureModeModel.LastAttackedStageAddress);
            // Set before dispatching, so anything reading the model during dispatch already sees
            // the new stage.
            AdventureModeModel.SetCurrentAttackStageAddress(nextStage);
            
            StartAdventureModeCombatPreServerSignal.Dispatch(new StartAdventureModeCombatVO
            {
                StageAddress = nextStage,
                AutoSkillEnabled = Preferences.GetBool(RockyCore.Preferences.Enums.EPreferenceKey.AutoSkillEnabled),
                DoubleTimeEnabled = Preferences.GetBool(RockyCore.Preferences.Enums.EPreferenceKey.DoubleTimeEnabled),
                Hc1ExpectedAmount = expectedHC1Compensation
            });
        }
    }
}
