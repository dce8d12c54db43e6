// Stand-in for the game engine's Object: names, instantiation (deep copy of a hierarchy), destruction
// and lookups over the live objects. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		private static int s_nextId = 1;
		private readonly int _instanceId = s_nextId++;
		internal bool _destroyed;

		public virtual string name { get; set; }
		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return _instanceId; }

		public override string ToString() { return (name ?? "") + " (" + GetType().Name + ")"; }

		public static implicit operator bool(Object pObject) { return !ReferenceEquals(pObject, null) && !pObject._destroyed; }

		public static bool operator ==(Object pA, Object pB)
		{
			bool lANull = ReferenceEquals(pA, null) || pA._destroyed;
			bool lBNull = ReferenceEquals(pB, null) || pB._destroyed;
			if (lANull || lBNull) return lANull && lBNull;
			return ReferenceEquals(pA, pB);
		}

		public static bool operator !=(Object pA, Object pB) { return !(pA == pB); }

		public override bool Equals(object pOther) { return pOther is Object lOther ? this == lOther : pOther == null && _destroyed; }
		public override int GetHashCode() { return _instanceId; }

		// ---- instantiation ----

		public static T Instantiate<T>(T pOriginal) where T : Object { return (T)Instantiate((Object)pOriginal); }
		public static T Instantiate<T>(T pOriginal, Transform pParent) where T : Object { return Instantiate(pOriginal, pParent, false); }
		/// <summary>
		/// pWorldPositionStays is ignored, and the copy is always parented with its local position,
		/// rotation and scale kept (SetParent with false in CloneHierarchy), unlike Unity, which
		/// keeps the copy's world placement when the flag is true.
		/// </summary>
		public static T Instantiate<T>(T pOriginal, Transform pParent, bool pWorldPositionStays) where T : Object { return (T)Clone(pOriginal, pParent); }
		public static T Instantiate<T>(T pOriginal, Vector3 pPosition, Quaternion pRotation) where T : Object
		{
			T lCopy = (T)Clone(pOriginal, null);
			Transform lTransform = lCopy is GameObject lGo ? lGo.transform : (lCopy as Component)?.transform;
			if (lTransform != null) { lTransform.position = pPosition; lTransform.rotation = pRotation; }
			return lCopy;
		}
		public static T Instantiate<T>(T pOriginal, Vector3 pPosition, Quaternion pRotation, Transform pParent) where T : Object
		{
			T lCopy = Instantiate(pOriginal, pParent);
			Transform lTransform = lCopy is GameObject lGo ? lGo.transform : (lCopy as Component)?.transform;
			if (lTransform != null) { lTransform.position = pPosition; lTransform.rotation = pRotation; }
			return lCopy;
		}
		public static Object Instantiate(Object pOriginal) { return Clone(pOriginal, null); }
		public static Object Instantiate(Object pOriginal, Transform pParent) { return Clone(pOriginal, pParent); }

		private static Object Clone(Object pOriginal, Transform pParent)
		{
			if (pOriginal == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (pOriginal is GameObject lGo) return CloneHierarchy(lGo, pParent);
			if (pOriginal is Component lComponent)
			{
				GameObject lCopy = CloneHierarchy(lComponent.gameObject, pParent);
				int lIndex = lComponent.gameObject.Components.IndexOf(lComponent);
				return lCopy.Components[lIndex];
			}
			Object lClone = (Object)pOriginal.MemberwiseCloneObject();
			// An Object that is neither a GameObject nor a Component gets only a shallow
			// memberwise copy here, so its lists, arrays and plain class fields stay shared with
			// the original, unlike Unity, which copies such an object through serialization.
			lClone.name = pOriginal.name + "(Clone)";
			return lClone;
		}

		internal object MemberwiseCloneObject()
		{
			Object lCopy = (Object)MemberwiseClone();
			typeof(Object).GetField("_instanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lCopy, s_nextId++);
			return lCopy;
		}

		private static GameObject CloneHierarchy(GameObject pOriginal, Transform pParent)
		{
			Dictionary<Object, Object> lMap = new Dictionary<Object, Object>();
			GameObject lRoot = CopyGameObject(pOriginal, lMap);
			lRoot.name = pOriginal.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> lPair in lMap)
			{
				if (lPair.Value is Component lComp) RemapFields(lComp, lMap);
			}
			if (pParent != null) lRoot.transform.SetParent(pParent, false);
			else EngineLoop.AddRoot(lRoot);
			// Awake/OnEnable follow for the copies in an active hierarchy.
			lRoot.WakeHierarchy();
			return lRoot;
		}

		private static GameObject CopyGameObject(GameObject pOriginal, Dictionary<Object, Object> pMap)
		{
			GameObject lCopy = new GameObject(pOriginal.name, true);
			lCopy.tag = pOriginal.tag;
			lCopy.layer = pOriginal.layer;
			lCopy.ActiveSelfRaw = pOriginal.activeSelf;
			pMap[pOriginal] = lCopy;
			foreach (Component lComp in pOriginal.Components)
			{
				Component lCompCopy;
				if (lComp is Transform lTr)
				{
					lCompCopy = lCopy.transform;
					lTr.CopyLocalTo(lCopy.transform);
				}
				else
				{
					lCompCopy = (Component)lComp.MemberwiseCloneObject();
					lCompCopy.ResetForCopy(lCopy);
					lCopy.Components.Add(lCompCopy);
				}
				pMap[lComp] = lCompCopy;
			}
			foreach (Transform lChild in pOriginal.transform.Children.ToList())
			{
				GameObject lChildCopy = CopyGameObject(lChild.gameObject, pMap);
				lChildCopy.transform.SetParentRaw(lCopy.transform);
			}
			return lCopy;
		}

		/// <summary>
		/// As the engine does for a copy: a field that the engine serializes (public or [SerializeField],
		/// not [NonSerialized]) gets a copy of the original's value, with lists, arrays and serializable
		/// plain objects copied deeply and references into the copied hierarchy pointing at the copies;
		/// any other field of a game class starts as in a new instance. Engine classes keep their state.
		/// </summary>
		private static void RemapFields(Component pComponent, Dictionary<Object, Object> pMap)
		{
			object lFresh = null;
			for (Type lType = pComponent.GetType(); lType != null && lType != typeof(Component); lType = lType.BaseType)
			{
				bool lGameClass = lType.Assembly != typeof(Object).Assembly;
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (lGameClass && !IsSerialized(lField))
					{
						if (lFresh == null) lFresh = Activator.CreateInstance(pComponent.GetType(), true);
						lField.SetValue(pComponent, lField.GetValue(lFresh));
						continue;
					}
					lField.SetValue(pComponent, CopyValue(lField.GetValue(pComponent), pMap));
				}
			}
		}

		/// <summary>
		/// As the engine's serializer does for a new component: a serialized array or list is never
		/// null (it starts empty), nor is a serialized field of a game class's own [Serializable] class
		/// type (it starts as that class's new instance).
		/// </summary>
		internal static void FillSerializableClasses(Component pComponent)
		{
			for (Type lType = pComponent.GetType(); lType != null && lType.Assembly != typeof(Object).Assembly; lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type lFieldType = lField.FieldType;
					if (!IsSerialized(lField) || lField.GetValue(pComponent) != null)
					{
						continue;
					}
					if (lFieldType.IsArray)
					{
						lField.SetValue(pComponent, Array.CreateInstance(lFieldType.GetElementType(), 0));
					}
					else if (lFieldType.IsGenericType && lFieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						lField.SetValue(pComponent, Activator.CreateInstance(lFieldType));
					}
					else if (lFieldType.IsClass && !lFieldType.IsAbstract && lFieldType.Assembly != typeof(object).Assembly
						&& !typeof(Object).IsAssignableFrom(lFieldType) && (lFieldType.Attributes & TypeAttributes.Serializable) != 0 && lFieldType.GetConstructor(Type.EmptyTypes) != null)
					{
						lField.SetValue(pComponent, Activator.CreateInstance(lFieldType));
					}
				}
			}
		}

		private static bool IsSerialized(FieldInfo pField)
		{
			return !pField.IsNotSerialized && (pField.IsPublic || pField.GetCustomAttribute<SerializeField>() != null);
		}

		private static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		private static object CopyValue(object pValue, Dictionary<Object, Object> pMap)
		{
			if (pValue is Object lRef) return pMap.TryGetValue(lRef, out Object lMapped) ? lMapped : lRef;
			// Listeners added at run time stay with the original, as the engine does; the persistent ones
			// come along, on the copy's objects.
			if (pValue is UnityEngine.Events.UnityEventBase lEvent) return lEvent.CopyPersistent(o => pMap.TryGetValue(o, out Object lMapped) ? lMapped : o);
			if (pValue is Array lArray)
			{
				Array lNewArray = (Array)lArray.Clone();
				for (int i = 0; i < lNewArray.Length; i++) lNewArray.SetValue(CopyValue(lNewArray.GetValue(i), pMap), i);
				return lNewArray;
			}
			Type lType = pValue == null ? null : pValue.GetType();
			if (lType != null && lType.IsGenericType && lType.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList lNewList = (IList)Activator.CreateInstance(lType);
				foreach (object lItem in (IList)pValue) lNewList.Add(CopyValue(lItem, pMap));
				return lNewList;
			}
			if (lType != null && lType.IsClass && lType != typeof(string) && lType.GetCustomAttribute<SerializableAttribute>() != null && lType.Assembly != typeof(object).Assembly)
			{
				object lCopy = s_memberwiseClone.Invoke(pValue, null);
				for (Type lT = lType; lT != null && lT != typeof(object); lT = lT.BaseType)
				{
					foreach (FieldInfo lField in lT.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						lField.SetValue(lCopy, CopyValue(lField.GetValue(lCopy), pMap));
					}
				}
				return lCopy;
			}
			return pValue;
		}

		// ---- destruction ----

		public static void Destroy(Object pObject) { Destroy(pObject, 0f); }
		public static void Destroy(Object pObject, float pDelay)
		{
			if (pObject == null) return;
			EngineLoop.ScheduleDestroy(pObject, pDelay);
		}
		public static void DestroyImmediate(Object pObject) { DestroyImmediate(pObject, false); }
		/// <summary>
		/// pAllowDestroyingAssets is ignored, and any object is destroyed at once, unlike Unity,
		/// which refuses to destroy an asset unless this flag is true.
		/// </summary>
		public static void DestroyImmediate(Object pObject, bool pAllowDestroyingAssets)
		{
			if (pObject == null) return;
			pObject.DestroyNow();
		}

		internal virtual void DestroyNow() { _destroyed = true; }

		public static void DontDestroyOnLoad(Object pTarget)
		{
			GameObject lGo = pTarget as GameObject ?? (pTarget as Component)?.gameObject;
			// A child object marks the root of its hierarchy here, unlike Unity, which keeps only
			// root objects or their components and, for a child, logs a warning and keeps nothing.
			if (lGo != null) lGo.transform.root.gameObject.KeptOnLoad = true;
		}

		// ---- lookups ----

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static Object FindObjectOfType(Type pType) { return FindObjectsOfType(pType).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type pType)
		{
			List<Object> lFound = new List<Object>();
			foreach (GameObject lGo in EngineLoop.AllGameObjects())
			{
				if (!lGo.activeInHierarchy) continue;
				if (pType.IsInstanceOfType(lGo)) lFound.Add(lGo);
				foreach (Component lComp in lGo.Components)
				{
					if (pType.IsInstanceOfType(lComp) && !(lComp is Behaviour lB && !lB.enabled)) lFound.Add(lComp);
				}
			}
			return lFound.ToArray();
		}
	}
}
