/*
 * Starts combat for a chosen adventure stage. The signal carries a stage address and an expected
 * HC1 currency amount, and StrangeIoC injects both into the command by type. The command stores
 * the stage as the current attack target and dispatches the pre-server combat start. The
 * auto-skill and double-time preferences it sends are fetched through the Things service locator.
 */
using ElroRia.Hellraiser.AdventureMode.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.SagaMap.Commands
{
    /// <summary>
    /// Payload order is stage address, then expected HC1 amount.
    /// </summary>
    public class StartAdventureModeStageSignal : Signal<StageAddress, Currency> { }

    public class StartAdventureModeStageCommand : Command
    {
        [Inject]
        public StageAddress StageToStart { get; set; }

        [Inject]
        public Currency Hc1ExpectedAmount { get; set; }

        [Inject]
        public AdventureMode.Models.AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public AdventureMode.Net.Commands.StartAdventureModeCombatPreServerSignal StartAdventureModeCombatPreServerSignal { get; set; }

        public override void Execute()
        {
            // Stored before dispatch so the model already points at this stage while the combat
            // start is handled.
            AdventureModeModel.SetCurrentAttackStageAddress(StageToStart);

            var preferences = Common.DataProviders.Things.Get<RockyCore.Preferences.Model.IAccountPreferenceModel>();
            StartAdventureModeCombatPreServerSignal.Dispatch(new AdventureMode.VOs.StartAdventureModeCombatVO
            {
                StageAddress = StageToStart,
                AutoSkillEnabled = preferences.GetBool(RockyCore.Preferences.Enums.EPreferenceKey.AutoSkillEnabled),
                DoubleTimeEnabled = preferences.GetBool(RockyCore.Preferences.Enums.EPreferenceKey.DoubleTimeEnabled),
                Hc1ExpectedAmount = Hc1ExpectedAmount
            });
        }
    }    
}
