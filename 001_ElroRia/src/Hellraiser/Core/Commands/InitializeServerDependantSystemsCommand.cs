/*
 * Runs the server-dependent setup as a one-shot sequence on the shared SystemLifeTimeSignal. The
 * steps run in order: file loading, asset bundle preload, localization, balancing data, combat and
 * notifications. The command retains itself and listens for
 * GeneralCallbacks.FinishSystemInitializationSignal. When that signal fires, the listener is
 * removed, the full version info is logged and the command is released.
 */
using ElroRia.Hellraiser.FileLoading.Commands;
using ElroRia.Hellraiser.BalancingData.Commands;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Console.Commands;
using ElroRia.Hellraiser.Notifications.Commands;
using ElroRia.Hellraiser.Core.Signals;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Localization;
using ElroRia.Hellraiser.Versions.Models;
using strange.extensions.command.api;
using UnityEngine;

namespace ElroRia.Hellraiser.Core.Commands
{
    public class InitializeServerDependantSystemsSignal : strange.extensions.signal.impl.Signal
    {
    }
    
    public class InitializeServerDependantSystemsCommand : strange.extensions.command.impl.Command
    {
        #region Properties

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public VersionsModel VersionModel { get; set; }

        [Inject]
        public FileDataModel FileModel { get; set; }

        #endregion

        #region Initialization

        private void Configure(ICommandBinding initBinding)
        {
            initBinding.To<InitFileLoadingSystemCommand>();
            initBinding.To<PreloadAssetBundlesCommand>();
            initBinding.To<InitLocaCommand>();
            initBinding.To<LoadBalancingDataCommand>();
            initBinding.To<InitCombatModelCommand>();
            initBinding.To<InitNotificationManagerCommand>();
            // Listed last, after every other step of the sequence.
            initBinding.To<FinishSystemInitialization>();
        }

        private void FinalizeConfig()
        {
            injectionBinder.GetInstance<SystemLifeTimeSignal>().Dispatch();
        }

        public override void Execute()
        {
            Retain();
            // Subscribed before the sequence is bound and dispatched, in case the whole sequence
            // finishes during Dispatch.
            GeneralCallbacks.FinishSystemInitializationSignal.AddListener(FinishedSysInit);
            // Once removes the binding after it runs, leaving SystemLifeTimeSignal free for later
            // sequences bound to it, such as shutdown or the bot setup.
            var initBinding = commandBinder.Bind<SystemLifeTimeSignal>().InSequence().Once();
            Configure(initBinding);
            FinalizeConfig();
        }

        private void FinishedSysInit()
        {
            // Removed first, so a later dispatch of the same signal cannot release this command
            // again.
            GeneralCallbacks.FinishSystemInitializationSignal.RemoveListener(FinishedSysInit);
            Debug.Log(VersionsModel.FullVersionInfo(VersionModel, FileModel));
            Release();
        }

        #endregion
    }
}
