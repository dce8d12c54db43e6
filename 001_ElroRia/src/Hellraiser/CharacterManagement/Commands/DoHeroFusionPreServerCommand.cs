/*
 * Strange IoC command that turns an injected FusionVO into a fusion request. It passes the hero to
 * fuse, the heroes to sacrifice and the expected HC1 compensation to
 * DoHeroFusionServerCommand.CreateRequest and dispatches the result on SendProtoNetMessageSignal.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    /// <summary>
    /// Pre server command to do a hero fusion.
    /// </summary>
    public class DoHeroFusionPreServerCommand : Command
    {
        #region Properties

        [Inject]
        public FusionVO FusionVo
        {
            get;
            set;
        }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal
        {
            get;
            set;
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            // Only sends the request; nothing here waits for a reply or changes local state.
            SendProtoNetMessageSignal.Dispatch(DoHeroFusionServerCommand.CreateRequest(FusionVo.HeroToFuse, FusionVo.HeroesToSacrifice, FusionVo.ExpectedHc1Compensation));
        }

        #endregion
    }
}
