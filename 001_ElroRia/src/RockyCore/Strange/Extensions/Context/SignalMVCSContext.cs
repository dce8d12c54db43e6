using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace ElroRia.RockyCore.Strange.Extensions.Context
{
	/// <summary>
	/// MVCS context whose commands are triggered by signals. Launch dispatches AppStartSignal and
	/// removing the context dispatches AppShutdownSignal; subclasses bind both in mapBindings.
	/// </summary>
	public class SignalMVCSContext : MVCSContext
	{
		public SignalMVCSContext(MonoBehaviour view) : base(view) { }
		public SignalMVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }
		public SignalMVCSContext(MonoBehaviour view, bool autoMapping) : base(view, autoMapping) { }

		protected ICommandBinder CommandBinder
		{
			get { return commandBinder; }
		}

		/// <summary>
		/// Replaces the command binder with the signal one. The start and shutdown signals are
		/// singletons, so the instance dispatched here is the one mapBindings binds commands to.
		/// </summary>
		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
			injectionBinder.Bind<AppStartSignal>().ToSingleton();
			injectionBinder.Bind<AppShutdownSignal>().ToSingleton();
		}

		public override void Launch()
		{
			base.Launch();
			injectionBinder.GetInstance<AppStartSignal>().Dispatch();
		}

		public override void OnRemove()
		{
			injectionBinder.GetInstance<AppShutdownSignal>().Dispatch();
			base.OnRemove();
		}
	}
}
