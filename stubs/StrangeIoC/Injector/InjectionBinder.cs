// Stand-in for the IoC framework's injection binder and bindings (strange.extensions.injector.impl):
// type (and name) to a new instance, a singleton or a value; cross-context bindings live in the first
// context's binder and are found from every other.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.framework.impl;

namespace strange.extensions.injector.impl
{
	public class InjectionBinding : Binding, IInjectionBinding
	{
		internal InjectionBinder Binder;
		internal Type Concrete;
		internal bool IsSingleton;
		internal bool HasValue;
		internal object Value;
		internal bool ValueInjected;

		internal InjectionBinding(InjectionBinder pBinder, Type pKey) : base(pKey)
		{
			Binder = pBinder;
			Concrete = pKey;
		}

		public IInjectionBinding To<T>() { Concrete = typeof(T); return this; }
		public IInjectionBinding ToSingleton() { IsSingleton = true; return this; }
		public IInjectionBinding ToValue(object pValue) { HasValue = true; Value = pValue; return this; }
		public IInjectionBinding ToName(object pName) { name = pName; return this; }
		public IInjectionBinding CrossContext() { Binder.MoveToCrossContext(this); return this; }

		internal object Resolve()
		{
			if (HasValue)
			{
				// A value is injected once, on its first resolve.
				if (!ValueInjected && Value != null)
				{
					ValueInjected = true;
					Binder.injector.Inject(Value);
				}
				return Value;
			}
			object lInstance = Binder.Create(Concrete);
			if (IsSingleton)
			{
				// Kept before injection, so that members injected with this type get this instance.
				HasValue = true;
				ValueInjected = true;
				Value = lInstance;
			}
			Binder.injector.Inject(lInstance);
			return lInstance;
		}
	}

	public class InjectionBinder : IInjectionBinder
	{
		private readonly List<InjectionBinding> _bindings = new List<InjectionBinding>();
		private readonly Injector _injector;

		public InjectionBinder()
		{
			_injector = new Injector(this);
		}

		/// <summary>The binder holding the cross-context bindings (the first context's); null or this one for the first.</summary>
		public InjectionBinder CrossContextBinder { get; set; }

		public IInjector injector { get { return _injector; } }

		public IInjectionBinding Bind<T>() { return Bind(typeof(T)); }

		public IInjectionBinding Bind(Type pType)
		{
			InjectionBinding lBinding = new InjectionBinding(this, pType);
			_bindings.Add(lBinding);
			return lBinding;
		}

		public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
		public T GetInstance<T>(object pName) { return (T)GetInstance(typeof(T), pName); }

		public object GetInstance(Type pType, object pName)
		{
			InjectionBinding lBinding = Find(pType, pName);
			if (lBinding == null)
			{
				throw new InvalidOperationException("No injection binding for " + pType.FullName + (pName == null ? "" : " named " + pName));
			}
			return lBinding.Resolve();
		}

		/// <summary>The latest binding of the type and name, here or else in the cross-context binder.</summary>
		internal InjectionBinding Find(Type pType, object pName)
		{
			for (int i = _bindings.Count - 1; i >= 0; i--)
			{
				InjectionBinding lBinding = _bindings[i];
				if ((Type)lBinding.key == pType && Equals(lBinding.name, pName)) return lBinding;
			}
			if (CrossContextBinder != null && CrossContextBinder != this) return CrossContextBinder.Find(pType, pName);
			return null;
		}

		internal void MoveToCrossContext(InjectionBinding pBinding)
		{
			if (CrossContextBinder == null || CrossContextBinder == this) return;
			_bindings.Remove(pBinding);
			CrossContextBinder._bindings.Add(pBinding);
			pBinding.Binder = CrossContextBinder;
		}

		internal object Create(Type pType)
		{
			if (pType.IsAbstract || pType.IsInterface)
			{
				throw new InvalidOperationException("Cannot create " + pType.FullName + ": bind it To a concrete type or a value");
			}
			return Activator.CreateInstance(pType, true);
		}
	}
}
