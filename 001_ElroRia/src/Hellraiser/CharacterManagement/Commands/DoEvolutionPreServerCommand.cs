/*
 * Strange IoC command that turns an injected EvolutionVO into an evolution request. It passes the
 * evolving hero, the sacrifices and the expected HC1 compensation to
 * DoEvolutionServerCommand.CreateRequest and dispatches the result on SendProtoNetMessageSignal.
 */
using strange.extensions.command.impl;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    /// <summary>
    /// Pre server command to do hero evolution
    /// </summary>
    public class DoEvolutionPreServerCommand : Command
    {
        #region Properties

        [Inject]
        public EvolutionVO EvolutionVo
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
            SendProtoNetMessageSignal.Dispatch(DoEvolutionServerCommand.CreateRequest(EvolutionVo.HeroEvolution1, EvolutionVo.Sacrifices, EvolutionVo.ExpectedHc1Compensation));
        }

        #endregion
    }
}
