/*
 * Starts an adventure-mode fight request: it starts loading tracking under "PVE_COMBAT", then
 * sends a request built from the injected StartAdventureModeCombatVO by
 * StartAdventureModeCombatServerCommand.CreateRequest, which handles the reply.
 */
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Combat.StartAdventureModeCombat;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.AdventureMode.Net.Commands
{
    public class StartAdventureModeCombatPreServerSignal : Signal<StartAdventureModeCombatVO>
    {

    }

    public class StartAdventureModeCombatPreServerCommand : Command
    {
        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        [Inject]
        public StartAdventureModeCombatVO StartAdventureModeCombatVO { get; set; }

        public override void Execute()
        {
            Things.Get<TrackingManager>().StartTrackingLoading("PVE_COMBAT");

            // Stage, auto-skill, double-speed and expected HC1 amount come from the VO; the two
            // toggles are turned into a single tracking state when the request is built.
            SendProtoNetMessageSignal.Dispatch(StartAdventureModeCombatServerCommand.CreateRequest(StartAdventureModeCombatVO.StageAddress,
                                                                                                   StartAdventureModeCombatVO.AutoSkillEnabled,
                                                                                                   StartAdventureModeCombatVO.DoubleTimeEnabled,
                                                                                                   StartAdventureModeCombatVO.Hc1ExpectedAmount));
        }
    }
}
