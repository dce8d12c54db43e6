/*
 * Strange IoC command that sends a sell request for the injected hero ids, built with
 * HeroSellServerCommand.CreateRequest and dispatched on SendProtoNetMessageSignal; the array is
 * passed as it is, with no check for empty or duplicate ids.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class HeroSellPreServerCommand : Command
    {
        #region Properties

        [Inject]
        public int[] HeroIds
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
            SendProtoNetMessageSignal.Dispatch(HeroSellServerCommand.CreateRequest(HeroIds));
        }

        #endregion
    }
}
