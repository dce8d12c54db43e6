/*
 * Spawns a configured effect for the actor targeted by the effect controller on this object or a
 * parent. It picks the flipped or normal variant from the target's IsFlipped flag. Prefabs are
 * resolved once in Awake, and PlayEffect does nothing if no controller was found.
 */
using QuabeTo.CommandSystem.Attributes;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.EffectsHandling.VOs;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	public class PlayEffectComponent : MonoBehaviour
	{
		[ExternalAsset]
		[SerializeField]
		public BaseEffectVOPair effectSettings;

		private GameObject vfxPrefab;
		private GameObject flippedVfxPrefab;

		BaseEffectController baseEffect;

		void Awake()
		{
			baseEffect = GetComponent<BaseEffectController>();
			if (!baseEffect)
			{
				baseEffect = GetComponentInParent<BaseEffectController>();
			}
			if (!baseEffect)
			{
				LoggerUtil.LogError(LoggerTags.CLIENT_VFX, name + ": No base effect controller.");
				return;
			}

			effectSettings.Normal.effectPrefab = EffectsHelper.GetEffectPrefab(effectSettings.Normal.effectObjectPath);
			// The flipped prefab is resolved only when a path is set; the normal prefab is always
			// looked up.
			if (!string.IsNullOrEmpty(effectSettings.Flipped.effectObjectPath))
			{
				effectSettings.Flipped.effectPrefab = EffectsHelper.GetEffectPrefab(effectSettings.Flipped.effectObjectPath);
			}
		}

		/// <summary>
		/// The parent is the target's named anchor, the target's transform, or this transform when
		/// there is no target. Without a target the effect never follows, whatever
		/// staysAtStartingPosition says.
		/// </summary>
		public void PlayEffect()
		{
			if (!baseEffect)
			{
				return;
			}

			Actor actor = baseEffect.TargetActor;
			bool isFlipped = actor != null ? actor.EffectsManagerComponent.IsFlipped : false;

			BaseEffectVO vo = effectSettings.GetVO(isFlipped);
			if (vo.effectPrefab != null)
			{
				Transform parent;
				bool useAnchor = !string.IsNullOrEmpty(vo.anchorName);
				bool followTarget = !vo.staysAtStartingPosition;

				if (!actor)
				{
					parent = transform;
					followTarget = false;
				}
				else
				{
					parent = useAnchor ? actor.EffectsManagerComponent.GetAnchor(vo.anchorName) : actor.transform;
				}

				EffectsHelper.InstantiateEffect(vo.effectPrefab, parent, actor, followTarget, false, vo.OffsetPositionFromRoot);
			}
		}
	}
}
