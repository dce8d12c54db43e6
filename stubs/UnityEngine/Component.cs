// Stand-in for the game engine's Component, Behaviour and MonoBehaviour: the engine's message calls
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, ...), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject _gameObject;
		internal bool Awoken;
		internal bool Enabled_;
		internal bool Started;

		internal void Attach(GameObject pGameObject) { _gameObject = pGameObject; }

		/// <summary>A component's name is its object's name, as in the engine.</summary>
		public override string name
		{
			get { return _gameObject != null ? _gameObject.name : base.name; }
			set { if (_gameObject != null) _gameObject.name = value; else base.name = value; }
		}

		internal void ResetForCopy(GameObject pGameObject)
		{
			Attach(pGameObject);
			Awoken = false; Enabled_ = false; Started = false;
			if (this is MonoBehaviour lMb) lMb.ResetRoutines();
		}

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type pType) { return _gameObject.GetComponent(pType); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public void GetComponents<T>(List<T> pResults) { _gameObject.GetComponents(pResults); }
		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool pIncludeInactive) { return transform.GetComponentInChildren<T>(pIncludeInactive); }
		public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool pIncludeInactive) { return transform.GetComponentsInChildren<T>(pIncludeInactive); }
		public void GetComponentsInChildren<T>(bool pIncludeInactive, List<T> pResults) { pResults.Clear(); pResults.AddRange(GetComponentsInChildren<T>(pIncludeInactive)); }
		public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return transform.GetComponentsInParent<T>(); }
		public bool CompareTag(string pTag) { return _gameObject.CompareTag(pTag); }
		public void SendMessage(string pMethodName) { _gameObject.SendMessage(pMethodName); }
		public void SendMessage(string pMethodName, object pValue) { _gameObject.SendMessage(pMethodName, pValue); }
		public void BroadcastMessage(string pMethodName) { _gameObject.BroadcastMessage(pMethodName); }

		internal virtual bool IsEnabledFlag { get { return true; } }

		/// <summary>Awake once, then OnEnable, as the engine does when a component becomes active.</summary>
		internal void Wake()
		{
			if (_destroyed) return;
			if (!Awoken)
			{
				Awoken = true;
				Messages.Call(this, "Awake");
				if (_destroyed || !_gameObject.activeInHierarchy) return;
			}
			if (IsEnabledFlag && !Enabled_)
			{
				Enabled_ = true;
				Messages.Call(this, "OnEnable");
			}
		}

		internal void Sleep()
		{
			if (Enabled_)
			{
				Enabled_ = false;
				// Unlike Unity, this stub stops the coroutines on every disable, including setting
				// enabled to false through Behaviour.enabled; Unity keeps a disabled
				// MonoBehaviour's coroutines running and stops them only when its object is
				// deactivated or the component is destroyed.
				if (this is MonoBehaviour lMb) lMb.StopAllCoroutines();
				Messages.Call(this, "OnDisable");
			}
		}

		internal void Teardown()
		{
			if (Awoken) Messages.Call(this, "OnDestroy");
			_destroyed = true;
		}

		internal override void DestroyNow()
		{
			if (_destroyed) return;
			// Destroying a Transform destroys its whole object in this stub, whereas Unity refuses
			// to destroy a Transform component and logs an error instead.
			if (this is Transform) { _gameObject.DestroyNow(); return; }
			Sleep();
			Teardown();
			_gameObject.RemoveComponent(this);
		}
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		internal override bool IsEnabledFlag { get { return _enabled; } }

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (gameObject == null || !gameObject.activeInHierarchy) return;
				if (value) Wake(); else Sleep();
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		private List<Coroutine> _routines = new List<Coroutine>();
		private List<KeyValuePair<string, float>> _invokes = new List<KeyValuePair<string, float>>();
		private Dictionary<string, float> _repeatRates = new Dictionary<string, float>();

		public bool useGUILayout { get; set; }

		internal void ResetRoutines()
		{
			_routines = new List<Coroutine>();
			_invokes = new List<KeyValuePair<string, float>>();
			_repeatRates = new Dictionary<string, float>();
		}

		public static void print(object pMessage) { Debug.Log(pMessage); }

		public Coroutine StartCoroutine(IEnumerator pRoutine)
		{
			if (pRoutine == null) throw new NullReferenceException("routine is null");
			if (!isActiveAndEnabled && !(gameObject != null && gameObject.activeInHierarchy))
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine lRoutine = new Coroutine(this, pRoutine);
			_routines.Add(lRoutine);
			lRoutine.Step();
			return lRoutine;
		}

		public Coroutine StartCoroutine(string pMethodName) { return StartCoroutine(pMethodName, null); }

		public Coroutine StartCoroutine(string pMethodName, object pValue)
		{
			MethodInfo lMethod = Messages.Find(GetType(), pMethodName);
			IEnumerator lEnumerator = (IEnumerator)lMethod.Invoke(this, lMethod.GetParameters().Length == 0 ? null : new[] { pValue });
			Coroutine lRoutine = StartCoroutine(lEnumerator);
			if (lRoutine != null) lRoutine.MethodName = pMethodName;
			return lRoutine;
		}

		public void StopCoroutine(Coroutine pRoutine) { if (pRoutine != null) pRoutine.Stop(); }
		public void StopCoroutine(IEnumerator pRoutine) { foreach (Coroutine lR in _routines.Where(r => r.Root == pRoutine).ToList()) lR.Stop(); }
		public void StopCoroutine(string pMethodName) { foreach (Coroutine lR in _routines.Where(r => r.MethodName == pMethodName).ToList()) lR.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine lR in _routines.ToList()) lR.Stop(); _routines.Clear(); }

		internal void TickCoroutines(bool pEndOfFrame)
		{
			foreach (Coroutine lR in _routines.ToList())
			{
				if (lR.Finished) continue;
				if (lR.WaitsForEndOfFrame == pEndOfFrame) lR.Tick();
			}
			_routines.RemoveAll(r => r.Finished);
		}

		public void Invoke(string pMethodName, float pTime) { _invokes.Add(new KeyValuePair<string, float>(pMethodName, Time.time + pTime)); }
		public void InvokeRepeating(string pMethodName, float pTime, float pRepeatRate)
		{
			_repeatRates[pMethodName] = pRepeatRate;
			Invoke(pMethodName, pTime);
		}
		public void CancelInvoke() { _invokes.Clear(); _repeatRates.Clear(); }
		public void CancelInvoke(string pMethodName) { _invokes.RemoveAll(i => i.Key == pMethodName); _repeatRates.Remove(pMethodName); }
		public bool IsInvoking(string pMethodName) { return _invokes.Any(i => i.Key == pMethodName); }
		public bool IsInvoking() { return _invokes.Count > 0; }

		internal void TickInvokes()
		{
			foreach (KeyValuePair<string, float> lInvoke in _invokes.Where(i => i.Value <= Time.time).ToList())
			{
				_invokes.Remove(lInvoke);
				if (_repeatRates.TryGetValue(lInvoke.Key, out float lRate)) _invokes.Add(new KeyValuePair<string, float>(lInvoke.Key, Time.time + lRate));
				Messages.Call(this, lInvoke.Key);
			}
		}
	}

	/// <summary>Finds and calls the engine's message methods by name, whatever their visibility.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string), MethodInfo> s_cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type pType, string pName)
		{
			if (s_cache.TryGetValue((pType, pName), out MethodInfo lMethod)) return lMethod;
			for (Type lT = pType; lT != null && lMethod == null; lT = lT.BaseType)
			{
				lMethod = lT.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == pName && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			}
			s_cache[(pType, pName)] = lMethod;
			return lMethod;
		}

		internal static bool Has(Object pTarget, string pName) { return Find(pTarget.GetType(), pName) != null; }

		internal static void Call(Object pTarget, string pName, object pArgument = null)
		{
			MethodInfo lMethod = Find(pTarget.GetType(), pName);
			if (lMethod == null) return;
			try
			{
				// This stub starts a coroutine for any message whose method returns an
				// IEnumerator; Unity runs a Start written this way as a coroutine, but it does not
				// run Awake, Update, LateUpdate or FixedUpdate as coroutines.
				object lResult = lMethod.Invoke(pTarget, lMethod.GetParameters().Length == 0 ? null : new[] { pArgument });
				// A Start (or other message) written as a coroutine runs as one.
				if (lResult is IEnumerator lRoutine && pTarget is MonoBehaviour lMb && lMb.gameObject.activeInHierarchy) lMb.StartCoroutine(lRoutine);
			}
			catch (TargetInvocationException lEx)
			{
				Debug.LogException(lEx.InnerException ?? lEx, pTarget);
			}
		}
	}
}
