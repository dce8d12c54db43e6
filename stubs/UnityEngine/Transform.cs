// Stand-in for the game engine's Transform: parent and children, lookups by path, sibling order and
// a plain position/rotation/scale. Every object's transform is a RectTransform here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps a tree of transforms, each listing its children in order, and reaches world position,
	/// rotation and scale by walking up through the parents. SetParent keeps the world pose unless
	/// told otherwise, adds the object to EngineLoop's roots or removes it from them, and wakes or
	/// sleeps the hierarchy when its active state changes. Unlike the engine, a root here always
	/// has sibling index 0 and ignores SetSiblingIndex, where Unity orders root objects within
	/// their scene.
	/// </summary>
	public enum Space { World = 0, Self = 1 }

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
		/// <summary>Setting it turns the transform to face that direction.</summary>
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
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
			// As the engine does, a transform is not put under itself or one of its children.
			for (Transform lAncestor = pParent; lAncestor != null; lAncestor = lAncestor._parent)
			{
				if (lAncestor == this) { Debug.LogError("Can't set a transform's parent to itself or its child: " + name); return; }
			}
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

		/// <summary>
		/// Here the step is added straight to localPosition, in the parent's axes; Unity's
		/// Translate(Vector3) moves along the transform's own rotated axes (Space.Self), so the two
		/// differ once the transform is turned.
		/// </summary>
		public void Translate(Vector3 pTranslation) { localPosition += pTranslation; }
		public void Rotate(Vector3 pEulers) { localRotation = localRotation * Quaternion.Euler(pEulers); }

		public void Rotate(float pX, float pY, float pZ) { Rotate(new Vector3(pX, pY, pZ)); }
		public void Rotate(Vector3 pAxis, float pAngle) { Rotate(pAxis, pAngle, Space.Self); }

		public void Rotate(Vector3 pAxis, float pAngle, Space pRelativeTo)
		{
			if (pRelativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(pAngle, pAxis);
			else rotation = Quaternion.AngleAxis(pAngle, pAxis) * rotation;
		}
		public void LookAt(Transform pTarget) { LookAt(pTarget.position); }
		public void LookAt(Vector3 pWorldPosition) { rotation = Quaternion.LookRotation(pWorldPosition - position); }
		/// <summary>Turns towards the point with no roll; the up direction is not used here.</summary>
		public void LookAt(Vector3 pWorldPosition, Vector3 pWorldUp) { LookAt(pWorldPosition); }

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

	public static class RectTransformUtility
	{
		/// <summary>The box around the rects of pChild and its descendants, in pRoot's space.</summary>
		public static Bounds CalculateRelativeRectTransformBounds(Transform pRoot, Transform pChild)
		{
			Vector3 lMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 lMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			foreach (RectTransform lRect in pChild.GetComponentsInChildren<RectTransform>(false))
			{
				Rect lR = lRect.rect;
				foreach (Vector2 lCorner in new[] { new Vector2(lR.xMin, lR.yMin), new Vector2(lR.xMin, lR.yMax), new Vector2(lR.xMax, lR.yMin), new Vector2(lR.xMax, lR.yMax) })
				{
					Vector3 lPoint = pRoot.InverseTransformPoint(lRect.TransformPoint(lCorner));
					lMin = new Vector3(Mathf.Min(lMin.x, lPoint.x), Mathf.Min(lMin.y, lPoint.y), Mathf.Min(lMin.z, lPoint.z));
					lMax = new Vector3(Mathf.Max(lMax.x, lPoint.x), Mathf.Max(lMax.y, lPoint.y), Mathf.Max(lMax.z, lPoint.z));
				}
			}
			if (lMin.x > lMax.x) return new Bounds(Vector3.zero, Vector3.zero);
			return new Bounds((lMin + lMax) * 0.5f, lMax - lMin);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		/// <summary>The size: sizeDelta plus the anchors' share of the parent's size (a root spans the screen).</summary>
		private Vector2 Size
		{
			get
			{
				Vector2 lParent = parent is RectTransform lRect ? lRect.Size : new Vector2(Screen.width, Screen.height);
				return new Vector2(sizeDelta.x + (anchorMax.x - anchorMin.x) * lParent.x, sizeDelta.y + (anchorMax.y - anchorMin.y) * lParent.y);
			}
		}

		/// <summary>The rectangle in local space, around the pivot.</summary>
		public Rect rect
		{
			get { Vector2 lSize = Size; return new Rect(-pivot.x * lSize.x, -pivot.y * lSize.y, lSize.x, lSize.y); }
		}

		/// <summary>The lower left corner's offset from the lower left anchor.</summary>
		public Vector2 offsetMin
		{
			get { return new Vector2(anchoredPosition.x - sizeDelta.x * pivot.x, anchoredPosition.y - sizeDelta.y * pivot.y); }
			set
			{
				Vector2 lOffset = value - offsetMin;
				sizeDelta -= lOffset;
				anchoredPosition += new Vector2(lOffset.x * (1f - pivot.x), lOffset.y * (1f - pivot.y));
			}
		}

		/// <summary>The upper right corner's offset from the upper right anchor.</summary>
		public Vector2 offsetMax
		{
			get { return new Vector2(anchoredPosition.x + sizeDelta.x * (1f - pivot.x), anchoredPosition.y + sizeDelta.y * (1f - pivot.y)); }
			set
			{
				Vector2 lOffset = value - offsetMax;
				sizeDelta += lOffset;
				anchoredPosition += new Vector2(lOffset.x * pivot.x, lOffset.y * pivot.y);
			}
		}

		internal override void CopyExtraTo(Transform pOther)
		{
			RectTransform lOther = (RectTransform)pOther;
			lOther.anchoredPosition = anchoredPosition; lOther.sizeDelta = sizeDelta; lOther.anchorMin = anchorMin; lOther.anchorMax = anchorMax; lOther.pivot = pivot;
		}
	}
}
