/*
 * Keeps named anchor transforms for effects and turns a chosen subset of them a half turn when the
 * child ActorAnimController reports a flip; GetAnchor returns the first non-null anchor whose name
 * matches exactly, else null.
 */
using UnityEngine;
using ElroRia.Hellraiser.Actors.AnimationHandling.Controllers;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;


namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	public class EffectsAnchorsComponent : MonoBehaviour
	{
		public Transform[] anchors;
		public Transform[] anchorsToFlip;
		public bool IsFliped {
			get {
				return isFliped;
			}
		}
		private ActorAnimController actorAnimController;
		private bool isFliped;

		private void Awake()
		{
			actorAnimController = GetComponentInChildren<ActorAnimController>();
			actorAnimController.ActionFlip = FlipAnchors;
			isFliped = false;
		}

		public Transform GetAnchor(string achorName)
		{
			for (int i = 0; i < anchors.Length; i++)
			{
				Transform item = anchors[i];
				if (item != null && item.name.Equals(achorName))
				{
					return item;
				}
			}

			return null;
		}

		private void FlipAnchors(float value)
		{
			// Any value turns each anchor half a turn, so two calls undo each other; a value of 0
			// still rotates the anchors yet leaves IsFliped false.
			float newAngle = value > 0f ? -180 : 180;
			isFliped = value < 0f;
			for (int i = 0; i < anchorsToFlip.Length; i++) {
				if (anchorsToFlip[i] != null) {
					anchorsToFlip[i].transform.Rotate(Vector3.up, newAngle);
				}
			}
		}
	}
}
