// Stand-in for the game engine's GameObject: a named node with components, an active flag and a
// place in the scene's hierarchy. No rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();
		internal bool ActiveSelfRaw = true;
		internal bool KeptOnLoad;
		private Transform _transform;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string pName) : this(pName, true)
		{
			EngineLoop.AddRoot(this);
		}

		public GameObject(string pName, params Type[] pComponents) : this(pName)
		{
			foreach (Type lType in pComponents) AddComponent(lType);
		}

		internal GameObject(string pName, bool pInternal)
		{
			name = pName;
			_transform = new RectTransform();
			_transform.Attach(this);
			Components.Add(_transform);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return ActiveSelfRaw; } }

		public bool activeInHierarchy
		{
			get
			{
				if (_destroyed) return false;
				for (Transform lT = _transform; lT != null; lT = lT.parent)
				{
					if (!lT.gameObject.ActiveSelfRaw) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == ActiveSelfRaw) return;
			bool lWasActive = activeInHierarchy;
			ActiveSelfRaw = value;
			bool lIsActive = activeInHierarchy;
			if (!lWasActive && lIsActive) WakeHierarchy();
			else if (lWasActive && !lIsActive) SleepHierarchy();
		}

		/// <summary>Awake (once) and OnEnable for every component of the active part of this hierarchy.</summary>
		internal void WakeHierarchy()
		{
			if (!activeInHierarchy) return;
			foreach (Component lComp in Components.ToList())
			{
				lComp.Wake();
			}
			foreach (Transform lChild in _transform.Children.ToList())
			{
				if (lChild.gameObject.ActiveSelfRaw) lChild.gameObject.WakeHierarchy();
			}
		}

		internal void SleepHierarchy()
		{
			foreach (Component lComp in Components.ToList())
			{
				lComp.Sleep();
			}
			foreach (Transform lChild in _transform.Children.ToList())
			{
				if (lChild.gameObject.ActiveSelfRaw) lChild.gameObject.SleepHierarchy();
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type pType)
		{
			if (pType == typeof(Transform) || pType == typeof(RectTransform)) return _transform;
			foreach (RequireComponent lRequired in pType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type lType in lRequired.Types)
				{
					if (GetComponent(lType) == null) AddComponent(lType);
				}
			}
			Component lComp = (Component)Activator.CreateInstance(pType, true);
			lComp.Attach(this);
			Components.Add(lComp);
			if (activeInHierarchy) lComp.Wake();
			return lComp;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type pType) { return Components.FirstOrDefault(pType.IsInstanceOfType); }
		public Component GetComponent(string pTypeName) { return Components.FirstOrDefault(c => c.GetType().Name == pTypeName); }
		public T[] GetComponents<T>() { return Components.Where(c => c is T).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type pType) { return Components.Where(pType.IsInstanceOfType).ToArray(); }
		public void GetComponents<T>(List<T> pResults) { pResults.Clear(); pResults.AddRange(GetComponents<T>()); }
		public T GetComponentInChildren<T>() { return _transform.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool pIncludeInactive) { return _transform.GetComponentInChildren<T>(pIncludeInactive); }
		public T[] GetComponentsInChildren<T>() { return _transform.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool pIncludeInactive) { return _transform.GetComponentsInChildren<T>(pIncludeInactive); }
		public T GetComponentInParent<T>() { return _transform.GetComponentInParent<T>(); }

		public bool CompareTag(string pTag) { return tag == pTag; }

		public void SendMessage(string pMethodName) { SendMessage(pMethodName, null); }
		public void SendMessage(string pMethodName, object pValue)
		{
			foreach (Component lComp in Components.ToList())
			{
				Messages.Call(lComp, pMethodName, pValue);
			}
		}
		public void BroadcastMessage(string pMethodName) { BroadcastMessage(pMethodName, null); }
		public void BroadcastMessage(string pMethodName, object pValue)
		{
			SendMessage(pMethodName, pValue);
			foreach (Transform lChild in _transform.Children.ToList()) lChild.gameObject.BroadcastMessage(pMethodName, pValue);
		}

		public static GameObject Find(string pName)
		{
			if (pName.Contains("/"))
			{
				string[] lParts = pName.TrimStart('/').Split(new[] { '/' }, 2);
				GameObject lRoot = EngineLoop.Roots().FirstOrDefault(g => g.name == lParts[0] && g.activeInHierarchy);
				Transform lFound = lRoot == null ? null : lRoot.transform.Find(lParts[1]);
				return lFound != null && lFound.gameObject.activeInHierarchy ? lFound.gameObject : null;
			}
			return EngineLoop.AllGameObjects().FirstOrDefault(g => g.name == pName && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string pTag) { return FindGameObjectWithTag(pTag); }
		public static GameObject FindGameObjectWithTag(string pTag) { return EngineLoop.AllGameObjects().FirstOrDefault(g => g.tag == pTag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string pTag) { return EngineLoop.AllGameObjects().Where(g => g.tag == pTag && g.activeInHierarchy).ToArray(); }

		internal override void DestroyNow()
		{
			if (_destroyed) return;
			bool lWasActive = activeInHierarchy;
			foreach (Transform lChild in _transform.Children.ToList()) lChild.gameObject.DestroyNow();
			foreach (Component lComp in Components.ToList())
			{
				if (lWasActive) lComp.Sleep();
				lComp.Teardown();
			}
			if (_transform.parent != null) _transform.SetParentRaw(null);
			EngineLoop.RemoveRoot(this);
			_destroyed = true;
		}

		internal void RemoveComponent(Component pComponent) { Components.Remove(pComponent); }
	}
}
