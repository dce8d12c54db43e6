// Stand-in for the game engine's Transform: parent and children, lookups by path, sibling order and
// a plain position/rotation/scale. Every object's transform is a RectTransform here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> Children = new List<Transform>();
		private Transform _parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal void CopyLocalTo(Transform pOther)
		{
			pOther.localPosition = localPosition; pOther.localRotation = localRotation; pOther.localScale = localScale;
			CopyExtraTo(pOther);
		}

		internal virtual void CopyExtraTo(Transform pOther) { }

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public Transform root { get { Transform lT = this; while (lT._parent != null) lT = lT._parent; return lT; } }
		public int childCount { get { return Children.Count; } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 pPoint) { return position + rotation * Vector3.Scale(lossyScale, pPoint); }

		public Vector3 InverseTransformPoint(Vector3 pPoint)
		{
			Vector3 lLocal = Quaternion.Inverse(rotation) * (pPoint - position);
			Vector3 lScale = lossyScale;
			return new Vector3(lScale.x == 0 ? 0 : lLocal.x / lScale.x, lScale.y == 0 ? 0 : lLocal.y / lScale.y, lScale.z == 0 ? 0 : lLocal.z / lScale.z);
		}

		public void SetParent(Transform pParent) { SetParent(pParent, true); }

		public void SetParent(Transform pParent, bool pWorldPositionStays)
		{
			if (pParent == _parent) return;
			Vector3 lPosition = position;
			Quaternion lRotation = rotation;
			bool lWasActive = gameObject.activeInHierarchy;
			SetParentRaw(pParent);
			if (pParent == null) EngineLoop.AddRoot(gameObject); else EngineLoop.RemoveRoot(gameObject);
			if (pWorldPositionStays) { position = lPosition; rotation = lRotation; }
			bool lIsActive = gameObject.activeInHierarchy;
			if (!lWasActive && lIsActive) gameObject.WakeHierarchy();
			else if (lWasActive && !lIsActive) gameObject.SleepHierarchy();
		}

		internal void SetParentRaw(Transform pParent)
		{
			if (_parent != null) _parent.Children.Remove(this);
			_parent = pParent;
			if (pParent != null) pParent.Children.Add(this);
		}

		public Transform GetChild(int pIndex) { return Children[pIndex]; }

		public Transform Find(string pPath)
		{
			Transform lCurrent = this;
			foreach (string lPart in pPath.Split('/'))
			{
				if (lPart.Length == 0) continue;
				lCurrent = lCurrent.Children.FirstOrDefault(c => c.gameObject.name == lPart);
				if (lCurrent == null) return null;
			}
			return lCurrent;
		}

		public Transform FindChild(string pName) { return Find(pName); }

		public bool IsChildOf(Transform pParent)
		{
			for (Transform lT = this; lT != null; lT = lT._parent) if (lT == pParent) return true;
			return false;
		}

		public int GetSiblingIndex() { return _parent == null ? 0 : _parent.Children.IndexOf(this); }

		public void SetSiblingIndex(int pIndex)
		{
			if (_parent == null) return;
			_parent.Children.Remove(this);
			_parent.Children.Insert(Mathf.Clamp(pIndex, 0, _parent.Children.Count), this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public void DetachChildren() { foreach (Transform lChild in Children.ToList()) lChild.SetParent(null); }

		public void Translate(Vector3 pTranslation) { localPosition += pTranslation; }
		public void Rotate(Vector3 pEulers) { localRotation = localRotation * Quaternion.Euler(pEulers); }
		public void LookAt(Transform pTarget) { LookAt(pTarget.position); }
		public void LookAt(Vector3 pWorldPosition) { rotation = Quaternion.LookRotation(pWorldPosition - position); }

		public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }

		internal T GetComponentInChildren<T>(bool pIncludeInactive = false) { return GetComponentsInChildren<T>(pIncludeInactive).FirstOrDefault(); }

		internal T[] GetComponentsInChildren<T>(bool pIncludeInactive = false)
		{
			List<T> lFound = new List<T>();
			Collect(this, pIncludeInactive, lFound);
			return lFound.ToArray();
		}

		private static void Collect<T>(Transform pNode, bool pIncludeInactive, List<T> pFound)
		{
			if (!pIncludeInactive && !pNode.gameObject.activeInHierarchy) return;
			pFound.AddRange(pNode.gameObject.GetComponents<T>());
			foreach (Transform lChild in pNode.Children.ToList()) Collect(lChild, pIncludeInactive, pFound);
		}

		internal T GetComponentInParent<T>() { return GetComponentsInParent<T>().FirstOrDefault(); }

		internal T[] GetComponentsInParent<T>()
		{
			List<T> lFound = new List<T>();
			for (Transform lT = this; lT != null; lT = lT._parent) lFound.AddRange(lT.gameObject.GetComponents<T>());
			return lFound.ToArray();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		internal override void CopyExtraTo(Transform pOther)
		{
			RectTransform lOther = (RectTransform)pOther;
			lOther.anchoredPosition = anchoredPosition; lOther.sizeDelta = sizeDelta; lOther.anchorMin = anchorMin; lOther.anchorMax = anchorMax; lOther.pivot = pivot;
		}
	}
}
