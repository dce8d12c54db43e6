/*
 * Keeps a shadow under a bone, scaling it inversely to the bone's height relative to its height at
 * Init and moving it under the bone in x and z while keeping its own y. LateUpdate does nothing
 * until Init has been called.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	public class ShadowComponent : MonoBehaviour
	{
		private Transform heightAnchor;
		private float minSize = 0.5f;
		private float maxSize = 1.5f;
		private Vector3 defaultScale;
		private float defaultHeight;
		private Transform trans;
		private bool isInitialized;

		/// <summary>
		/// Height is the bone's local position rotated by its parent's local rotation, taking y;
		/// without a parent, the local y is used directly.
		/// </summary>
		public void Init(Transform referenceBone, float min, float max)
		{
			isInitialized = true;
			heightAnchor = referenceBone;
			minSize = min;
			maxSize = max;

			trans = transform;
			defaultScale = trans.localScale;
			if (heightAnchor.parent != null)
			{
				Vector3 posWithRot = heightAnchor.parent.localRotation * heightAnchor.localPosition;
				defaultHeight = posWithRot.y;
			}
			else
			{
				defaultHeight = heightAnchor.localPosition.y;
			}
		}

		public void LateUpdate()
		{
			if (!isInitialized)
			{
				return;
			}

			float height;
			if (heightAnchor.parent != null)
			{
				Vector3 posWithRot = heightAnchor.parent.localRotation * heightAnchor.localPosition;
				height = posWithRot.y;
			}
			else
			{
				height = heightAnchor.localPosition.y;
			}
			// Scale ratio is defaultHeight / height clamped to min and max. For example, with
			// defaultHeight 1, height 2, min 0.5 and max 1.5, the ratio 0.5 halves the shadow. A
			// height of 0 gives infinity, and 0/0 gives NaN; both reset the ratio to 1.
			float percentage = height / defaultHeight;

			float res = 1f / percentage;

			if (float.IsNaN(res) || float.IsInfinity(res))
			{
				res = 1f;
			}

			float scaleRatio = Mathf.Clamp(res, minSize, maxSize);
			trans.localScale = defaultScale * scaleRatio;

			// Only x and z follow the bone; the shadow keeps its current y.
			Vector3 targetPos = heightAnchor.position;
			targetPos.y = trans.position.y;
			trans.position = targetPos;
		}
	}
}
