// Stand-in for the IoC framework's contexts and context view (strange.extensions.context.impl). A
// context maps its bindings and launches from its constructor (unless its flags say otherwise); the
// MVCS context owns the injection, command and mediation binders. The first context's injection binder
// holds the cross-context bindings for all others. A ContextView carries a context and removes it when
// it is destroyed.
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
	public class ContextView : MonoBehaviour
	{
		public IContext context { get; set; }

		protected virtual void OnDestroy()
		{
			if (context != null) context.OnRemove();
			context = null;
		}
	}

	public abstract class Context : IContext
	{
		/// <summary>The first context made (until it is removed): views with no context above them use it.</summary>
		public static IContext firstContext;

		protected Context(object pView) : this(pView, ContextStartupFlags.AUTOMATIC)
		{
		}

		protected Context(object pView, bool pAutoMapping) : this(pView, pAutoMapping ? ContextStartupFlags.AUTOMATIC : ContextStartupFlags.MANUAL_MAPPING)
		{
		}

		protected Context(object pView, ContextStartupFlags pFlags)
		{
			contextView = pView;
			if (firstContext == null) firstContext = this;
			if ((pFlags & ContextStartupFlags.MANUAL_MAPPING) == 0)
			{
				Start();
				if ((pFlags & ContextStartupFlags.MANUAL_LAUNCH) == 0) Launch();
			}
		}

		public object contextView { get; private set; }

		/// <summary>Makes the binders, then lets the context map its bindings.</summary>
		public virtual IContext Start()
		{
			addCoreComponents();
			instantiateCoreComponents();
			mapBindings();
			return this;
		}

		public virtual void Launch()
		{
		}

		public virtual void OnRemove()
		{
			if (firstContext == this) firstContext = null;
		}

		public virtual void AddView(object pView)
		{
		}

		public virtual void RemoveView(object pView)
		{
		}

		protected virtual void addCoreComponents()
		{
		}

		protected virtual void instantiateCoreComponents()
		{
		}

		protected virtual void mapBindings()
		{
		}
	}

	public class MVCSContext : Context
	{
		public MVCSContext(MonoBehaviour pView) : base(pView)
		{
		}

		public MVCSContext(MonoBehaviour pView, ContextStartupFlags pFlags) : base(pView, pFlags)
		{
		}

		public MVCSContext(MonoBehaviour pView, bool pAutoMapping) : base(pView, pAutoMapping)
		{
		}

		public IInjectionBinder injectionBinder { get; private set; }
		public ICommandBinder commandBinder { get; protected set; }
		public IMediationBinder mediationBinder { get; protected set; }

		/// <summary>Binds the binders themselves, so that commands, mediators and other binders get them injected.</summary>
		protected override void addCoreComponents()
		{
			InjectionBinder lBinder = new InjectionBinder();
			MVCSContext lFirst = firstContext as MVCSContext;
			lBinder.CrossContextBinder = lFirst != null && lFirst.injectionBinder != null ? (InjectionBinder)lFirst.injectionBinder : lBinder;
			injectionBinder = lBinder;
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
			injectionBinder.Bind<ICommandBinder>().To<CommandBinder>().ToSingleton();
			injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
		}

		protected override void instantiateCoreComponents()
		{
			commandBinder = injectionBinder.GetInstance<ICommandBinder>();
			mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
		}

		public override void AddView(object pView)
		{
			((MediationBinder)mediationBinder).RegisterView((View)pView);
		}

		public override void RemoveView(object pView)
		{
			((MediationBinder)mediationBinder).RemoveView((View)pView);
		}
	}
}
