/*
 * Replays the last attacked stage. It starts load tracking and sends a combat start request with
 * the auto-skill and double-time preferences and the expected cost from the signal.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.Net.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    public class QuickReplayStageSignal : strange.extensions.signal.impl.Signal<Currency> { }

    public class QuickReplayStageCommand : Command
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
            // Reuses LastAttackedStageAddress as is and does not call SetCurrentAttackStageAddress
            // first.
            SendProtoNetMessageSignal.Dispatch(StartAdventureModeCombatServerCommand.CreateRequest(AdventureModeModel.LastAttackedStageAddress, preferenceModel.GetBool(EPreferenceKey.AutoSkillEnabled), preferenceModel.GetBool(EPreferenceKey.DoubleTimeEnabled), expectedHC1Cost));
        }
    }
}
