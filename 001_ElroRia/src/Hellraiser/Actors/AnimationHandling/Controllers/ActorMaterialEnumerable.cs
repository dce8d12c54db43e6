/*
 * Turns an ActorAnimController's InitialRenderers into one flat, lazy sequence of materials,
 * ordered renderer by renderer and then by material index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.AnimationHandling.Controllers
{
	/// <summary>
	/// Walks every material of the actor's initial renderers, renderer by renderer.
	/// </summary>
	public class ActorMaterialEnumerable : IEnumerable<Material>
	{
		private readonly ActorAnimController animController;

		public ActorMaterialEnumerable(ActorAnimController pAnimController)
		{
			animController = pAnimController;
		}

		/// <summary>
		/// As an iterator, this reads InitialRenderers only when enumeration starts, not at
		/// construction.
		/// </summary>
		public IEnumerator<Material> GetEnumerator()
		{
			Renderer[] lRenderers = animController.InitialRenderers;
			for (int i = 0; i < lRenderers.Length; i++)
			{
				Material[] lMaterials = lRenderers[i].materials;
				for (int j = 0; j < lMaterials.Length; j++)
				{
					yield return lMaterials[j];
				}
			}
		}

		/// <summary>
		/// The non-generic enumerator delegates to the generic one.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
