/*
 * Builds the root dependency context for the offline start: mapBindings binds the start and
 * shutdown signals to ordered command sequences and registers shared singletons, and Start fetches
 * four of those singletons into properties once the base start has run. The context view reads
 * these properties on each frame and on each pause, and they stay null until Start sets them.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core;
using ElroRia.Hellraiser.Core.Commands;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Core.Signals;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using ElroRia.Hellraiser.OfflineMode.Commands;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.Strange.Extensions.Context;
using strange.extensions.context.api;
using UnityEngine;

namespace ElroRia.Hellraiser.OfflineMode.Config
{
	/// <summary>
	/// Root context of the offline start. Like HellraiserContext, with OfflineGameConfigureCommand
	/// configuring the game, so the connection and every server reply are the client's fakes.
	/// </summary>
	public class OfflineHellraiserContext : SignalMVCSContext, IUpdateableContext
	{
		public OfflineHellraiserContext(MonoBehaviour view) : base(view) { }

		public LevelLoadedCallback LevelLoadedCallback { get; private set; }
		public TimeCallbacks TimeCallbacks { get; private set; }

		public ApplicationPausedSignal ApplicationPausedSignal { get; private set; }
		public ApplicationResumedSignal ApplicationResumedSignal { get; private set; }

		protected override void mapBindings()
		{
			// Error logging is set up before any binding, so errors logged while the rest of the
			// bindings and the start sequence run already reach the tracking manager.
			InitErrorLogging();

			// InSequence runs the commands in the listed order, each waiting for the one before it
			// to finish. Once removes the binding after the first dispatch, so a second start
			// signal runs nothing.
			CommandBinder.Bind<AppStartSignal>().InSequence()
				.To<OfflineGameConfigureCommand>()
				.To<InitializeServerIndependantSystemsCommand>()
				.To<InitializeServerConnectionCommand>()
				.To<AppStartCommand>()
				.Once();
			// Preferences are saved before the app and its systems shut down, and only for the
			// first shutdown signal.
			CommandBinder.Bind<AppShutdownSignal>().InSequence()
				.To<SavePreferencesOnServerPreServerCommand>()
				.To<AppShutdownCommand>()
				.To<ShutdownSystemsCommand>()
				.Once();

			// Bound as singletons, so Start and every injected consumer share one instance of
			// each.
			injectionBinder.Bind<LevelLoadedCallback>().ToSingleton();
			injectionBinder.Bind<TimeCallbacks>().ToSingleton();
			injectionBinder.Bind<SendPingMessageSignal>().ToSingleton();
			injectionBinder.Bind<ApplicationPausedSignal>().ToSingleton();
			injectionBinder.Bind<ApplicationResumedSignal>().ToSingleton();
		}

		private void InitErrorLogging()
		{
			// Built directly rather than through injectionBinder, then handed to Things so other
			// code can look them up.
			var model = new TrackingModel();
			var trackingManager = new TrackingManager(model);
			// From here on, each message Unity logs, errors included, is passed to MonitorErrors.
			Application.logMessageReceived += trackingManager.MonitorErrors;
			Things.Bind(model);
			Things.Bind(trackingManager);
		}

		public override IContext Start()
		{
			// base.Start runs mapBindings, so the singletons are bound before they are fetched
			// below.
			base.Start();
			LevelLoadedCallback = injectionBinder.GetInstance<LevelLoadedCallback>();
			TimeCallbacks = injectionBinder.GetInstance<TimeCallbacks>();
			ApplicationPausedSignal = injectionBinder.GetInstance<ApplicationPausedSignal>();
			ApplicationResumedSignal = injectionBinder.GetInstance<ApplicationResumedSignal>();

			return this;
		}
	}
}
