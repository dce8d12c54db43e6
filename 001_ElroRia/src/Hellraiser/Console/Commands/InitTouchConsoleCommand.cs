using Opencoding.CommandHandlerSystem;

using strange.extensions.command.impl;
using strange.framework.api;

namespace ElroRia.Hellraiser.Console.Commands
{
    public class InitTouchConsoleCommand : Command
    {
        public InitTouchConsoleCommand()
        {

        }

        public override void Execute()
        {
            // Registers the handler resolved from the injection binder. DestroyTouchConsoleCommand
            // unregisters the handler it resolves.
            var commandHandler = this.injectionBinder.GetInstance<ITouchConsoleCommandHandler>();
            CommandHandlers.RegisterCommandHandlers(commandHandler);
        }
    }

}
