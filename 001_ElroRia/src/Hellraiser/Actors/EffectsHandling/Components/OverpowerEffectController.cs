/*
 * Particle effect that recolors its glow, particle and mesh systems from a per-class table matched
 * to the target actor's class. Colors are applied only when a target actor is given, after the
 * base initialization has run.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	public class OverpowerEffectController : ParticleEffectController
	{
		[SerializeField] private ParticleSystem glow;
		[SerializeField] private ParticleSystem particles;
		[SerializeField] private ParticleSystem[] mesh;
		/// <summary>
		/// Per-class color and intensity entries; the first entry whose ActorType equals the
		/// target's class is used.
		/// </summary>
		[SerializeField] private OverpowerCustomization[] customValues;

		public override void Init(Vector3 position, Quaternion? rotation = null, Vector3? localScale = null, Transform attachToTransform = null,
		Actor targetActor = null, bool flipYAxis = false)
		{
			base.Init(position, rotation, localScale, attachToTransform, targetActor, flipYAxis);

			if (targetActor == null)
			{
				return;
			}

			OverpowerCustomization customizations = GetCustomization(targetActor.actorDataModel.ClassType);

			glow.startColor = customizations.GlowColor;
			particles.startColor = customizations.ParticleColor;
			for (int i = 0; i < mesh.Length; i++)
			{
				mesh[i].startColor = customizations.MeshColor;
				// Sets the "_MainIntensity" vector on each mesh system's renderer material from
				// the matched entry.
				mesh[i].GetComponent<ParticleSystemRenderer>().material.SetVector("_MainIntensity", customizations.MeshIntensity);
			}
		}

		private OverpowerCustomization GetCustomization(EClassType pClassType)
		{
			for (int i = 0; i < customValues.Length; i++)
			{
				if (customValues[i].ActorType == pClassType)
				{
					return customValues[i];
				}
			}
			// With no matching class, a default-constructed customization is returned, so colors
			// are set to its default values.
			return new OverpowerCustomization();
		}
	}
}
