/*
 * Unity can serialize these per-class overpower visuals, which pair an EClassType with effect
 * colors, a mesh color and a Vector4 mesh intensity.
 */
using ElroRia.Hellraiser.Balancing.Enums;
using System;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	[Serializable]
	public struct OverpowerCustomization
	{
		public EClassType ActorType;
		
		// fire fx
		public Color GlowColor;
        public Color ParticleColor;
        
		// glow skin
        public Color MeshColor;
        public Vector4 MeshIntensity;
	}
}
