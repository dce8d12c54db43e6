using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Commands;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Core.Signals;
using ElroRia.Hellraiser.InfernalBot.Commands;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.Strange.Extensions.Context;
using UnityEngine;
using strange.extensions.context.api;
using ElroRia.Hellraiser.FileLoading.Commands;
using strange.extensions.command.api;



namespace ElroRia.Hellraiser.Core.Config
{
    /// <summary>
    /// Root context. Maps the startup and shutdown sequences and exposes the time, ping and pause
    /// signals used by the context view.
    /// </summary>
    public class HellraiserContext : SignalMVCSContext, IUpdateableContext
    {
        public HellraiserContext(MonoBehaviour view) : base(view) { }
        public HellraiserContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }
        public HellraiserContext(MonoBehaviour view, bool autoMapping) : base(view, autoMapping) { }

        public LevelLoadedCallback LevelLoadedCallback { get; private set; }
        public TimeCallbacks TimeCallbacks { get; private set; }

        public SendPingMessageSignal SendPingMessageSignal { get; private set; }

        public ApplicationPausedSignal ApplicationPausedSignal { get; private set; }
        public ApplicationResumedSignal ApplicationResumedSignal { get; private set; }

        /// <summary>
        /// Set before the context starts: the start also runs the bot, its setup (its popup) once the
        /// start has gone Home, then its start once Home is loaded again.
        /// </summary>
        public static bool StartBot { get; set; }

        protected override void mapBindings()
        {
            // Runs before any other binding, so Unity log messages during startup already reach
            // the TrackingManager. Model and manager are bound through Things for later Get calls.
            InitErrorLogging();

            // Startup order: configure, server-independent systems, connect, then AppStartCommand.
            // Once() makes it fire a single time.
            CommandBinder.Bind<AppStartSignal>().InSequence()
                .To<GameConfigureCommand>()
                .To<InitializeServerIndependantSystemsCommand>()
                .To<InitializeServerConnectionCommand>()
                .To<AppStartCommand>()
                .Once();
            // Preferences are saved to the server before the app and the systems shut down.
            CommandBinder.Bind<AppShutdownSignal>().InSequence()
                .To<SavePreferencesOnServerPreServerCommand>()
                .To<AppShutdownCommand>()
                .To<ShutdownSystemsCommand>()
                .Once();

            // Singletons, so the context, the view and injected commands all share one instance.
            // The TimeCallbacks here is what the view ticks and what tracking listens on.
            injectionBinder.Bind<LevelLoadedCallback>().ToSingleton();
            injectionBinder.Bind<TimeCallbacks>().ToSingleton();
            injectionBinder.Bind<SendPingMessageSignal>().ToSingleton();
            injectionBinder.Bind<ApplicationPausedSignal>().ToSingleton();
            injectionBinder.Bind<ApplicationResumedSignal>().ToSingleton();
        }

        private void InitErrorLogging()
        {
            var model = new TrackingModel();
            var trackingManager = new TrackingManager(model);
            Application.logMessageReceived += trackingManager.MonitorErrors;
            Things.Bind(model);
            Things.Bind(trackingManager);
        }

        /// <summary>
        /// Grabs all components we need.
        /// </summary>
        public override IContext Start()
        {
            // base.Start runs mapBindings, which these GetInstance calls depend on. Until it
            // returns, the properties below stay null.
            base.Start();
            LevelLoadedCallback = injectionBinder.GetInstance<LevelLoadedCallback>();
            TimeCallbacks = injectionBinder.GetInstance<TimeCallbacks>();
            SendPingMessageSignal = injectionBinder.GetInstance<SendPingMessageSignal>();

            ApplicationPausedSignal = injectionBinder.GetInstance<ApplicationPausedSignal>();
            ApplicationResumedSignal = injectionBinder.GetInstance<ApplicationResumedSignal>();

            return this;
        }

        /// <summary>
        /// Dispatches the start and, with StartBot, waits for the start to load Home.
        /// </summary>
        public override void Launch()
        {
            base.Launch();
            if (StartBot)
            {
                injectionBinder.GetInstance<LevelLoadedCallback>().AddListener(SetUpBot);
            }
        }

        /// <summary>
        /// Once the start has loaded Home (its connection complete, the stored account's data applied),
        /// the bot's setup and start as a one-shot sequence on the shared SystemLifeTimeSignal, as the
        /// system initializations run theirs: the setup logs the bot in on that connection and takes it Home.
        /// </summary>
        private void SetUpBot(string pLevel)
        {
            if (pLevel == "Home")
            {
                injectionBinder.GetInstance<LevelLoadedCallback>().RemoveListener(SetUpBot);
                CommandBinder.Bind<SystemLifeTimeSignal>().InSequence().Once().To<BotSetupCommand>().To<BotStartCommand>();
                injectionBinder.GetInstance<SystemLifeTimeSignal>().Dispatch();
            }
        }
    }
}
