// Stand-in for the game engine's events (UnityEngine.Events): actions and events that call their listeners,
// first the persistent ones that a prefab wires (an object's method by name), then those added at run time.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	public abstract class UnityEventBase
	{
		private readonly List<Tuple<Object, string, object[]>> _persistentCalls = new List<Tuple<Object, string, object[]>>();

		/// <summary>Removes the listeners added at run time; the persistent ones stay.</summary>
		public void RemoveAllListeners() { Clear(); }
		protected abstract void Clear();

		/// <summary>A serialized listener, as a prefab's wiring holds it: pTarget's method pMethodName, without arguments or with the prefab's (an int).</summary>
		public void AddPersistentListener(Object pTarget, string pMethodName, params object[] pArguments)
		{
			_persistentCalls.Add(Tuple.Create(pTarget, pMethodName, pArguments));
		}

		/// <summary>A new event with the persistent listeners, each on the target that pMap gives (a copy's own objects).</summary>
		internal UnityEventBase CopyPersistent(Func<Object, Object> pMap)
		{
			UnityEventBase lCopy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (Tuple<Object, string, object[]> lCall in _persistentCalls) lCopy.AddPersistentListener(pMap(lCall.Item1), lCall.Item2, lCall.Item3);
			return lCopy;
		}

		/// <summary>Calls the persistent listeners whose target still lives.</summary>
		protected void InvokePersistent()
		{
			foreach (Tuple<Object, string, object[]> lCall in _persistentCalls.ToArray())
			{
				if (lCall.Item1 == null) continue;
				MethodInfo lMethod = lCall.Item1.GetType().GetMethod(lCall.Item2, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(lCall.Item3, a => a.GetType()), null);
				try
				{
					lMethod.Invoke(lCall.Item1, lCall.Item3);
				}
				catch (TargetInvocationException lFault)
				{
					// The listener's own exception, as a direct call throws it.
					ExceptionDispatchInfo.Capture(lFault.InnerException).Throw();
				}
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();
		public void AddListener(UnityAction pCall) { _listeners.Add(pCall); }
		public void RemoveListener(UnityAction pCall) { _listeners.Remove(pCall); }
		public void Invoke() { InvokePersistent(); foreach (UnityAction lCall in _listeners.ToArray()) lCall(); }
		protected override void Clear() { _listeners.Clear(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> pCall) { _listeners.Add(pCall); }
		public void RemoveListener(UnityAction<T0> pCall) { _listeners.Remove(pCall); }
		public void Invoke(T0 pArg0) { InvokePersistent(); foreach (UnityAction<T0> lCall in _listeners.ToArray()) lCall(pArg0); }
		protected override void Clear() { _listeners.Clear(); }
	}

	public class UnityEvent<T0, T1> : UnityEventBase
	{
		private readonly List<UnityAction<T0, T1>> _listeners = new List<UnityAction<T0, T1>>();
		public void AddListener(UnityAction<T0, T1> pCall) { _listeners.Add(pCall); }
		public void RemoveListener(UnityAction<T0, T1> pCall) { _listeners.Remove(pCall); }
		public void Invoke(T0 pArg0, T1 pArg1) { InvokePersistent(); foreach (UnityAction<T0, T1> lCall in _listeners.ToArray()) lCall(pArg0, pArg1); }
		protected override void Clear() { _listeners.Clear(); }
	}
}
