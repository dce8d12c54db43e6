// Stand-in for the game engine's events (UnityEngine.Events): actions and events that call their listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	public abstract class UnityEventBase
	{
		public void RemoveAllListeners() { Clear(); }
		protected abstract void Clear();
	}

	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();
		public void AddListener(UnityAction pCall) { _listeners.Add(pCall); }
		public void RemoveListener(UnityAction pCall) { _listeners.Remove(pCall); }
		public void Invoke() { foreach (UnityAction lCall in _listeners.ToArray()) lCall(); }
		protected override void Clear() { _listeners.Clear(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> pCall) { _listeners.Add(pCall); }
		public void RemoveListener(UnityAction<T0> pCall) { _listeners.Remove(pCall); }
		public void Invoke(T0 pArg0) { foreach (UnityAction<T0> lCall in _listeners.ToArray()) lCall(pArg0); }
		protected override void Clear() { _listeners.Clear(); }
	}

	public class UnityEvent<T0, T1> : UnityEventBase
	{
		private readonly List<UnityAction<T0, T1>> _listeners = new List<UnityAction<T0, T1>>();
		public void AddListener(UnityAction<T0, T1> pCall) { _listeners.Add(pCall); }
		public void RemoveListener(UnityAction<T0, T1> pCall) { _listeners.Remove(pCall); }
		public void Invoke(T0 pArg0, T1 pArg1) { foreach (UnityAction<T0, T1> lCall in _listeners.ToArray()) lCall(pArg0, pArg1); }
		protected override void Clear() { _listeners.Clear(); }
	}
}
