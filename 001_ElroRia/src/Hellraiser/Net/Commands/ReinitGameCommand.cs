/*
 * Pairs a parameterless signal with a command whose Execute asks the injected
 * ServerConnectionController to reinitialize the game.
 */
using ElroRia.RockyCore.MessageHandling;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.Net.Commands
{
    public class ReinitGameSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class ReinitGameCommand : Command
    {
        [Inject]
        public ServerConnectionController ServerConnectionController
        {
            get;
            set;
        }

        public override void Execute()
        {
            this.ServerConnectionController.ReinitGame();
        }
    }
}
