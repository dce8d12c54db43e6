/*
 * Strange IoC command that turns an injected CombinationVO into a chaos merge request. It passes
 * the two heroes and the expected HC1 cost to DoChaosMergeServerCommand.CreateRequest and
 * dispatches the result on SendProtoNetMessageSignal.
 */
using strange.extensions.command.impl;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    /// <summary>
    /// Pre server signal to do chaos merge.
    /// </summary>
    public class DoChaosMergePreServerCommand : Command
    {
        #region Properties

        [Inject]
        public CombinationVO CombinationVO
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
            SendProtoNetMessageSignal.Dispatch(DoChaosMergeServerCommand.CreateRequest(CombinationVO.HeroToCombine1, CombinationVO.HeroToCombine2, CombinationVO.ExpectHC1Cost));
        }

        #endregion
    }
}
