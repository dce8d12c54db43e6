/*
 * Binds the destroy steps for localization and the touch console as a one-shot sequence on the
 * shared SystemLifeTimeSignal and dispatches it, as the last step of the app shutdown sequence.
 * The command never calls Retain, so the shutdown sequence treats it as finished right after
 * Execute, without waiting on the destroy steps.
 */
using ElroRia.Hellraiser.BalancingData.Commands;
using ElroRia.Hellraiser.Console;
using ElroRia.Hellraiser.Console.Commands;
using ElroRia.Hellraiser.Localization;
using strange.extensions.command.api;
using ElroRia.Hellraiser.Core.Signals;

namespace ElroRia.Hellraiser.Core.Commands
{
    public class ShutdownSystemsCommand : strange.extensions.command.impl.Command
    {
        #region Initialization
        private void Configure(ICommandBinding configurationBinding)
        {
            configurationBinding.To<DestroyLocaCommand>();
            configurationBinding.To<DestroyTouchConsoleCommand>();
        }

        private void FinalizeConfig()
        {
            injectionBinder.GetInstance<SystemLifeTimeSignal>().Dispatch();
        }

        public override void Execute()
        {
            ICommandBinding configurationBinding = commandBinder.Bind<SystemLifeTimeSignal>().InSequence().Once();
            Configure(configurationBinding);
            FinalizeConfig();
        }

        #endregion
    }
}
