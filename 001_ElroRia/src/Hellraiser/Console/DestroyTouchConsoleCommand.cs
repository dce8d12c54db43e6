/*
 * Unregisters the console command handler that the injection binder returns for
 * ITouchConsoleCommandHandler, undoing the handler registration made by InitTouchConsoleCommand.
 * It makes no preference console call.
 */
using Opencoding.CommandHandlerSystem;

using strange.extensions.command.impl;

using ElroRia.Hellraiser.Console.Commands;

namespace ElroRia.Hellraiser.Console
{
    public class DestroyTouchConsoleCommand : Command
    {
        public DestroyTouchConsoleCommand()
        {

        }

        public override void Execute()
        {
            var commandHandler = this.injectionBinder.GetInstance<ITouchConsoleCommandHandler>();
            Opencoding.CommandHandlerSystem.CommandHandlers.UnregisterCommandHandlers(commandHandler);
        }
    }
}
