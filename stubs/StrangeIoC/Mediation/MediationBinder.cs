// Stand-in for the IoC framework's mediation binder (strange.extensions.mediation.impl): a view type
// bound To mediator types; a registering view is injected, and each mediator is added to its
// GameObject, injected (the view by its type) and registered.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.framework.impl;

namespace strange.extensions.mediation.impl
{
	public class MediationBinding : Binding, IMediationBinding
	{
		internal readonly List<Type> Mediators = new List<Type>();

		internal MediationBinding(Type pKey) : base(pKey)
		{
		}

		public IMediationBinding To<T>() { Mediators.Add(typeof(T)); return this; }
	}

	public class MediationBinder : IMediationBinder
	{
		private readonly Dictionary<Type, MediationBinding> _bindings = new Dictionary<Type, MediationBinding>();
		private readonly Dictionary<View, List<Mediator>> _mediators = new Dictionary<View, List<Mediator>>(ReferenceEqualityComparer.Instance);

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public IMediationBinding Bind<T>()
		{
			MediationBinding lBinding;
			if (!_bindings.TryGetValue(typeof(T), out lBinding))
			{
				lBinding = new MediationBinding(typeof(T));
				_bindings[typeof(T)] = lBinding;
			}
			return lBinding;
		}

		public void RegisterView(View pView)
		{
			Injector lInjector = (Injector)injectionBinder.injector;
			lInjector.Inject(pView);
			MediationBinding lBinding;
			if (!_bindings.TryGetValue(pView.GetType(), out lBinding)) return;
			Dictionary<Type, object> lValues = new Dictionary<Type, object> { { pView.GetType(), pView } };
			List<Mediator> lMediators = new List<Mediator>();
			_mediators[pView] = lMediators;
			foreach (Type lType in lBinding.Mediators)
			{
				Mediator lMediator = (Mediator)pView.gameObject.AddComponent(lType);
				lInjector.Inject(lMediator, lValues);
				lMediators.Add(lMediator);
				lMediator.OnRegister();
			}
		}

		public void RemoveView(View pView)
		{
			List<Mediator> lMediators;
			if (!_mediators.TryGetValue(pView, out lMediators)) return;
			_mediators.Remove(pView);
			foreach (Mediator lMediator in lMediators)
			{
				lMediator.OnRemove();
				UnityEngine.Object.Destroy(lMediator);
			}
		}
	}
}
