// Stand-in for the IoC framework's signals (strange.extensions.signal.impl): typed listener lists that
// Dispatch calls in order, each listener once however often it is added. A command binder hooks a
// signal through its base listeners, which RemoveAllListeners leaves in place.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
	public abstract class BaseSignal
	{
		private readonly List<Action<object[]>> _baseListeners = new List<Action<object[]>>();

		/// <summary>The declared argument types, in order.</summary>
		public abstract Type[] GetTypes();

		/// <summary>
		/// Base listeners receive only the argument array; StrangeIoC's base listeners are also
		/// handed the signal that dispatched.
		/// </summary>
		internal void AddBaseListener(Action<object[]> pListener) { _baseListeners.Add(pListener); }

		protected void DispatchToBase(params object[] pArgs)
		{
			foreach (Action<object[]> lListener in _baseListeners.ToArray()) lListener(pArgs);
		}

		protected static void Add<TDelegate>(List<TDelegate> pList, TDelegate pListener)
		{
			if (pListener != null && !pList.Contains(pListener)) pList.Add(pListener);
		}
	}

	public class Signal : BaseSignal
	{
		private readonly List<Action> _listeners = new List<Action>();

		public override Type[] GetTypes() { return Type.EmptyTypes; }
		public void AddListener(Action pListener) { Add(_listeners, pListener); }
		public void RemoveListener(Action pListener) { _listeners.Remove(pListener); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		public void Dispatch()
		{
			foreach (Action lListener in _listeners.ToArray()) lListener();
			DispatchToBase();
		}
	}

	public class Signal<T> : BaseSignal
	{
		private readonly List<Action<T>> _listeners = new List<Action<T>>();

		public override Type[] GetTypes() { return new[] { typeof(T) }; }
		public void AddListener(Action<T> pListener) { Add(_listeners, pListener); }
		public void RemoveListener(Action<T> pListener) { _listeners.Remove(pListener); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		public void Dispatch(T pArg)
		{
			foreach (Action<T> lListener in _listeners.ToArray()) lListener(pArg);
			DispatchToBase(pArg);
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		private readonly List<Action<T, U>> _listeners = new List<Action<T, U>>();

		public override Type[] GetTypes() { return new[] { typeof(T), typeof(U) }; }
		public void AddListener(Action<T, U> pListener) { Add(_listeners, pListener); }
		public void RemoveListener(Action<T, U> pListener) { _listeners.Remove(pListener); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		public void Dispatch(T pArg1, U pArg2)
		{
			foreach (Action<T, U> lListener in _listeners.ToArray()) lListener(pArg1, pArg2);
			DispatchToBase(pArg1, pArg2);
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		private readonly List<Action<T, U, V>> _listeners = new List<Action<T, U, V>>();

		public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V) }; }
		public void AddListener(Action<T, U, V> pListener) { Add(_listeners, pListener); }
		public void RemoveListener(Action<T, U, V> pListener) { _listeners.Remove(pListener); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		public void Dispatch(T pArg1, U pArg2, V pArg3)
		{
			foreach (Action<T, U, V> lListener in _listeners.ToArray()) lListener(pArg1, pArg2, pArg3);
			DispatchToBase(pArg1, pArg2, pArg3);
		}
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		private readonly List<Action<T, U, V, W>> _listeners = new List<Action<T, U, V, W>>();

		public override Type[] GetTypes() { return new[] { typeof(T), typeof(U), typeof(V), typeof(W) }; }
		public void AddListener(Action<T, U, V, W> pListener) { Add(_listeners, pListener); }
		public void RemoveListener(Action<T, U, V, W> pListener) { _listeners.Remove(pListener); }
		public void RemoveAllListeners() { _listeners.Clear(); }

		public void Dispatch(T pArg1, U pArg2, V pArg3, W pArg4)
		{
			foreach (Action<T, U, V, W> lListener in _listeners.ToArray()) lListener(pArg1, pArg2, pArg3, pArg4);
			DispatchToBase(pArg1, pArg2, pArg3, pArg4);
		}
	}
}
