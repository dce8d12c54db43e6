/*
 * Particle-based effect controller that plays its particle system on Init and moves itself and
 * every renderer below it to the "Default" layer. Enabling plays the system and disabling stops
 * it. Stopping the effect stops the particles before the base stop logic runs.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.EffectsHandling.Components;
using UnityEngine;

public class ParticleEffectController : BaseEffectController
{
	public ParticleSystem particleSystemToPlay;

	public override void Init(Vector3 position, Quaternion? rotation = null, Vector3? localScale = null, Transform attachToTransform = null,
	Actor targetActor = null, bool flipYAxis = false)
	{
		base.Init(position, rotation, localScale, attachToTransform, targetActor, flipYAxis);

		particleSystemToPlay.Play();

		this.transform.gameObject.layer = LayerMask.NameToLayer("Default");
		// Passing true includes renderers on inactive children, so hidden parts also get the layer
		// change.
		Renderer[] children = GetComponentsInChildren<Renderer>(true);
		foreach (Renderer child in children)
			child.gameObject.layer = LayerMask.NameToLayer("Default");
	}

	public override void SetEnabled(bool enabled, bool deactivateGameobject)
	{
		base.SetEnabled(enabled, deactivateGameobject);

		if (enabled)
		{
			particleSystemToPlay.Play();
		}
		else
		{
			particleSystemToPlay.Stop();
		}
	}

	/// <summary>
	/// Particles are stopped before the base stop runs.
	/// </summary>
	protected override void StopEffect_Internal()
	{
		particleSystemToPlay.Stop();
		base.StopEffect_Internal();
	}
}
