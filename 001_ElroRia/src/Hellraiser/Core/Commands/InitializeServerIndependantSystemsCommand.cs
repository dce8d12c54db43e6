/*
 * Uses the same pattern as the server-dependent initialization, for steps that need no server:
 * shipped localization, touch console, module installation, account info, device info and core
 * system initialization. The order matters: InstallGameCoreSystemsCommand installs the modules
 * that InitGameCoreSystemsCommand fetches. The device info model must also exist before the
 * advertising identifier is stored. The command stays retained until
 * FinishSystemInitializationSignal fires.
 */
using ElroRia.Hellraiser.BalancingData.Commands;
using ElroRia.Hellraiser.Console.Commands;
using ElroRia.Hellraiser.FileLoading.Commands;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Localization;
using ElroRia.Hellraiser.Notifications.Commands;
using ElroRia.Hellraiser.Core.Signals;
using ElroRia.Hellraiser.Callbacks;
using strange.extensions.command.api;
using ElroRia.Hellraiser.Account.Commands;

namespace ElroRia.Hellraiser.Core.Commands
{
    public class InitializeServerIndependantSystemsCommand : strange.extensions.command.impl.Command
    {
        #region Properties

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        #endregion

        #region Initialisation

        private void Configure(ICommandBinding initBinding)
        {
            initBinding.To<InitShippedLocaCommand>();
            initBinding.To<InitTouchConsoleCommand>();
            initBinding.To<InstallGameCoreSystemsCommand>();
            initBinding.To<InitBasicAccountInfosCommand>();
            initBinding.To<InitDeviceInfosCommand>();
            initBinding.To<InitGameCoreSystemsCommand>();           
            initBinding.To<FinishSystemInitialization>();
        }

        private void FinalizeConfig()
        {
            injectionBinder.GetInstance<SystemLifeTimeSignal>().Dispatch();
        }

        public override void Execute()
        {
            Retain();
            GeneralCallbacks.FinishSystemInitializationSignal.AddListener(FinishedSysInit);
            // One-shot, so later sequences can bind the shared signal afresh.
            ICommandBinding initBinding = commandBinder.Bind<SystemLifeTimeSignal>().InSequence().Once();
            Configure(initBinding);
            FinalizeConfig();
        }

        private void FinishedSysInit()
        {
            // Unsubscribes before releasing, so a later dispatch of the same signal, such as by
            // the server-dependent initialization, does not reach this command.
            GeneralCallbacks.FinishSystemInitializationSignal.RemoveListener(FinishedSysInit);
            Release();
        }
        #endregion
    }
}
