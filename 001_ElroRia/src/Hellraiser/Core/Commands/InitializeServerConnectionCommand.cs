/*
 * Declares the signal type and a command that starts the server connection through the injected
 * ServerConnectionController; in the app start sequence it runs right after the server-independent
 * initialization.
 */
using ElroRia.RockyCore.MessageHandling;

namespace ElroRia.Hellraiser.Core.Commands
{
    internal class InitializeServerConnectionSignal : strange.extensions.signal.impl.Signal
    {
    }

    internal class InitializeServerConnectionCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public ServerConnectionController ServerConnectionController { get; set; }

        public override void Execute()
        {
            ServerConnectionController.Connect();
        }
    }
}
