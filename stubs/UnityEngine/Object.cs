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

		private static void RemapFields(Component pComponent, Dictionary<Object, Object> pMap)
		{
			for (Type lType = pComponent.GetType(); lType != null && lType != typeof(Component); lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object lValue = lField.GetValue(pComponent);
					if (lValue is Object lRef && pMap.TryGetValue(lRef, out Object lMapped))
					{
						lField.SetValue(pComponent, lMapped);
					}
					else if (lValue is UnityEngine.Events.UnityEventBase)
					{
						// Listeners added at run time stay with the original, as the engine does.
						lField.SetValue(pComponent, Activator.CreateInstance(lValue.GetType()));
					}
					else if (lValue is IList lList && !(lValue is string) && lField.FieldType.IsArray)
					{
						Array lArray = (Array)((Array)lValue).Clone();
						for (int i = 0; i < lArray.Length; i++)
						{
							if (lArray.GetValue(i) is Object lItem && pMap.TryGetValue(lItem, out Object lItemMapped)) lArray.SetValue(lItemMapped, i);
						}
						lField.SetValue(pComponent, lArray);
					}
					else if (lValue is IList lGenericList && lField.FieldType.IsGenericType && lField.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						IList lNewList = (IList)Activator.CreateInstance(lField.FieldType);
						foreach (object lItem in lGenericList)
						{
							lNewList.Add(lItem is Object lObj && pMap.TryGetValue(lObj, out Object lObjMapped) ? lObjMapped : CopySerializable(lItem, pMap));
						}
						lField.SetValue(pComponent, lNewList);
					}
				}
			}
		}

		/// <summary>
		/// A value of one of the program's [Serializable] classes is the copy's own, as the engine
		/// serializes it with the object; its references to copied objects are remapped.
		/// </summary>
		private static object CopySerializable(object pValue, Dictionary<Object, Object> pMap)
		{
			Type lType = pValue == null ? null : pValue.GetType();
			if (lType == null || !lType.IsClass || lType.Assembly == typeof(object).Assembly || (lType.Attributes & TypeAttributes.Serializable) == 0) return pValue;
			object lCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pValue, null);
			for (; lType != null; lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (lField.GetValue(lCopy) is Object lRef && pMap.TryGetValue(lRef, out Object lMapped)) lField.SetValue(lCopy, lMapped);
				}
			}
			return lCopy;
		}

		// ---- destruction ----

		public static void Destroy(Object pObject) { Destroy(pObject, 0f); }
		public static void Destroy(Object pObject, float pDelay)
		{
			if (pObject == null) return;
			EngineLoop.ScheduleDestroy(pObject, pDelay);
		}
		public static void DestroyImmediate(Object pObject) { DestroyImmediate(pObject, false); }
		public static void DestroyImmediate(Object pObject, bool pAllowDestroyingAssets)
		{
			if (pObject == null) return;
			pObject.DestroyNow();
		}

		internal virtual void DestroyNow() { _destroyed = true; }

		public static void DontDestroyOnLoad(Object pTarget)
		{
			GameObject lGo = pTarget as GameObject ?? (pTarget as Component)?.gameObject;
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
