/*
 * Starts combat on the stage after the last attacked one. It starts load tracking, resolves the
 * next stage, stores it as the current attack stage, then sends a start request carrying the
 * auto-skill and double-time preferences and the expected cost.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.Net.Commands;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    /// <summary>
    /// Its Currency argument is injected into the command as expectedHC1Cost.
    /// </summary>
    public class QuickNextStageSignal : strange.extensions.signal.impl.Signal<Currency> { }

    public class QuickNextStageCommand : Command
    {
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public Currency expectedHC1Cost { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; } 

        public override void Execute()
        {
            Things.Get<TrackingManager>().StartTrackingLoading("PVE_COMBAT");

            var preferenceModel = Things.Get<IAccountPreferenceModel>();
            var nextStageAddress = AdventureModeModel.GetNextStage(AdventureModeModel.LastAttackedStageAddress);
            // The current attack stage is stored before the request is sent.
            AdventureModeModel.SetCurrentAttackStageAddress(nextStageAddress);
            SendProtoNetMessageSignal.Dispatch(StartAdventureModeCombatServerCommand.CreateRequest(nextStageAddress, preferenceModel.GetBool(EPreferenceKey.AutoSkillEnabled), preferenceModel.GetBool(EPreferenceKey.DoubleTimeEnabled), expectedHC1Cost));
        }
    }
}
