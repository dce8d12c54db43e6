using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;

using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Actors.EffectsHandling.Components;
using ElroRia.Hellraiser.Actors.EffectsHandling.VOs;
using ElroRia.Hellraiser.Common;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Helpers.Utils;

namespace ElroRia.Hellraiser.Actors.EffectsHandling {
	[System.Serializable]
	public class BaseEffectVOPair
	{
		//BaseEffectVO is a class that wraps a gameObject so we can control its position/rotation
		public BaseEffectVO Normal;
		public BaseEffectVO Flipped;

		/// <summary>
		/// Only Flipped.effectObjectPath decides whether a flipped variant exists. With an empty
		/// path, Normal is returned even when flipped is true.
		/// </summary>
		public BaseEffectVO GetVO(bool flipped)
		{
			//flipped means character is facing left
			if (string.IsNullOrEmpty(Flipped.effectObjectPath))
			{
				//no flipped version -> use the normal one
				return Normal;
			}

			return flipped ? Flipped : Normal;
		}
	}
	[System.Serializable]
	public class EffectVOPair
	{
		public EffectVO Normal;
		public EffectVO Flipped;

		/// <summary>
		/// Flipped is used only when both its eventName and effectObjectPath are set. If either is
		/// empty, Normal is used for both facings.
		/// </summary>
		public EffectVO GetVO(bool flipped)
		{
			//flipped means character is facing left
			if (string.IsNullOrEmpty(Flipped.eventName) || string.IsNullOrEmpty(Flipped.effectObjectPath))
			{
				//no flipped version -> use the normal one
				return Normal;
			}

			return flipped ? Flipped : Normal;
		}
	}

	[System.Serializable]
	public class StatModifierEffectVOPair
	{
		public StatModifierEffectVO Normal;
		public StatModifierEffectVO Flipped;

		/// <summary>
		/// Same fallback as EffectVOPair: both Flipped fields must be non-empty for the flipped
		/// variant to be picked.
		/// </summary>
		public StatModifierEffectVO GetVO(bool flipped)
		{
			//flipped means character is facing left
			if (string.IsNullOrEmpty(Flipped.eventName) || string.IsNullOrEmpty(Flipped.effectObjectPath))
			{
				//no flipped version -> use the normal one
				return Normal;
			}

			return flipped ? Flipped : Normal;
		}
	}

	[System.Serializable]
	public class ActorEventEffectVOPair
	{
		public ActorEventEffectVO Normal;
		public ActorEventEffectVO Flipped;

		/// <summary>
		/// Same fallback as EffectVOPair: both Flipped fields must be non-empty for the flipped
		/// variant to be picked.
		/// </summary>
		public ActorEventEffectVO GetVO(bool flipped)
		{
			//flipped means character is facing left
			if (string.IsNullOrEmpty(Flipped.eventName) || string.IsNullOrEmpty(Flipped.effectObjectPath))
			{
				//no flipped version -> use the normal one
				return Normal;
			}

			return flipped ? Flipped : Normal;
		}
	}

	/// <summary>
	/// Asset holding effect pairs. Each pair picks its left or right variant through GetVO.
	/// </summary>
	[System.Serializable]
	[CreateAssetMenu(fileName = "CharFxSettings", menuName = "PELSALIA/Character Effects Settings")]
	public class CharFxSettings : ScriptableObject
	{
		public List<ActorEventEffectVOPair> EventEffects;

		public List<StatModifierEffectVOPair> StatModifierEffects;
	}

}
