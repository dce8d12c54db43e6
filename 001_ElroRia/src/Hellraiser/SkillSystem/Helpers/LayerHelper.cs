/*
 * Moves renderer-bearing game objects to another Unity layer. The string overload converts the
 * name to a layer index and forwards to the int overload, which either walks the whole hierarchy
 * or touches only the root object.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem.Helpers
{
	public static class LayerHelper
	{
		public static void ChangeLayer(GameObject gameObject, string layerName, bool includeChildren = true, bool includeInactive = true)
		{
			// LayerMask.NameToLayer returns -1 for an unknown name, and that value is forwarded as
			// is.
			ChangeLayer(gameObject, LayerMask.NameToLayer(layerName), includeChildren, includeInactive);
		}

		public static void ChangeLayer(GameObject gameObject, int layer, bool includeChildren = true, bool includeInactive = true)
		{
			// Decides only the root-only branch; with children included, inactivity is handled by
			// GetComponentsInChildren instead.
			var isSelfActive = includeInactive || gameObject.activeInHierarchy;

			if (includeChildren)
			{
				// GetComponentsInChildren also returns the root's own renderer; objects without a
				// Renderer keep their layer.
				Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(includeInactive);

				foreach (Renderer renderer in renderers)
				{
					renderer.gameObject.layer = layer;
				}
			}
			else if (isSelfActive)
			{
				Renderer renderer = gameObject.GetComponent<Renderer>();

				// Unity's bool conversion skips a missing or destroyed renderer.
				if (renderer)
				{
					renderer.gameObject.layer = layer;
				}
			}
		}
	}
}
