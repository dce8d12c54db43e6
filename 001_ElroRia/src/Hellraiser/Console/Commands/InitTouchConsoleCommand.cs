/*
 * Registers the injected console command handler with CommandHandlers, then registers preference
 * console commands for the account preference model held in Things. That model must already be
 * bound in Things without a name, because Get throws ArgumentException otherwise.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.Preferences.Console;
using ElroRia.RockyCore.Preferences.Model;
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
            var commandHandler = this.injectionBinder.GetInstance<ITouchConsoleCommandHandler>();
            CommandHandlers.RegisterCommandHandlers(commandHandler);
            PreferencesConsoleCommands.Register(Things.Get<IAccountPreferenceModel>());
        }
    }

}
