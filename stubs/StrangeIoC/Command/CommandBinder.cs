// Stand-in for the IoC framework's command binders (strange.extensions.command.impl): a key bound To
// command types; when the key fires, each command is created, injected (with the trigger's arguments
// by type) and run, in parallel or in sequence. The signal command binder keys on signal types: binding
// a signal makes it an injectable singleton and its Dispatch fires the binding.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;
using strange.framework.impl;

namespace strange.extensions.command.impl
{
	public class CommandBinding : Binding, ICommandBinding
	{
		internal readonly List<Type> Commands = new List<Type>();
		internal bool IsSequence;
		internal bool IsOnce;

		internal CommandBinding(object pKey) : base(pKey)
		{
		}

		public ICommandBinding To<T>() { Commands.Add(typeof(T)); return this; }
		public ICommandBinding InSequence() { IsSequence = true; return this; }
		public ICommandBinding Once() { IsOnce = true; return this; }
	}

	public class CommandBinder : ICommandBinder
	{
		private readonly Dictionary<object, CommandBinding> _bindings = new Dictionary<object, CommandBinding>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public virtual ICommandBinding Bind<T>() { return Bind(typeof(T)); }

		/// <summary>The binding of pKey, added to when it already exists.</summary>
		public virtual ICommandBinding Bind(object pKey)
		{
			CommandBinding lBinding;
			if (!_bindings.TryGetValue(pKey, out lBinding))
			{
				lBinding = new CommandBinding(pKey);
				_bindings[pKey] = lBinding;
			}
			return lBinding;
		}

		/// <summary>Runs the commands bound to pKey; pValues (by type) are injected into them.</summary>
		public virtual void ReactTo(object pKey, IDictionary<Type, object> pValues)
		{
			CommandBinding lBinding;
			if (!_bindings.TryGetValue(pKey, out lBinding)) return;
			if (lBinding.IsOnce) _bindings.Remove(pKey);
			List<Type> lCommands = new List<Type>(lBinding.Commands);
			if (lBinding.IsSequence)
			{
				RunSequence(lCommands, 0, pValues);
			}
			else
			{
				foreach (Type lType in lCommands) CreateCommand(lType, pValues).Run(null);
			}
		}

		private void RunSequence(List<Type> pCommands, int pIndex, IDictionary<Type, object> pValues)
		{
			if (pIndex >= pCommands.Count) return;
			CreateCommand(pCommands[pIndex], pValues).Run(() => RunSequence(pCommands, pIndex + 1, pValues));
		}

		private Command CreateCommand(Type pType, IDictionary<Type, object> pValues)
		{
			Command lCommand = (Command)Activator.CreateInstance(pType, true);
			((Injector)injectionBinder.injector).Inject(lCommand, pValues);
			return lCommand;
		}
	}

	public class SignalCommandBinder : CommandBinder
	{
		private readonly HashSet<BaseSignal> _hooked = new HashSet<BaseSignal>();

		public override ICommandBinding Bind(object pKey)
		{
			Type lType = (Type)pKey;
			InjectionBinder lInjectionBinder = (InjectionBinder)injectionBinder;
			if (lInjectionBinder.Find(lType, null) == null) lInjectionBinder.Bind(lType).ToSingleton();
			BaseSignal lSignal = (BaseSignal)lInjectionBinder.GetInstance(lType, null);
			if (_hooked.Add(lSignal))
			{
				lSignal.AddBaseListener(pArgs => ReactTo(lType, ValuesOf(lSignal, pArgs)));
			}
			return base.Bind(pKey);
		}

		private static IDictionary<Type, object> ValuesOf(BaseSignal pSignal, object[] pArgs)
		{
			Dictionary<Type, object> lValues = new Dictionary<Type, object>();
			Type[] lTypes = pSignal.GetTypes();
			for (int i = 0; i < lTypes.Length; i++)
			{
				lValues[lTypes[i]] = pArgs[i];
			}
			return lValues;
		}
	}
}
