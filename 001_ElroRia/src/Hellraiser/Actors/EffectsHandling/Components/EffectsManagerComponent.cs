/*
 * Keeps one actor's visual-effect state: named anchor transforms under the "Anchors" child, a
 * registry of effect descriptors keyed by event name, and containers for the effects now running.
 * Initialize must run first. It builds the anchor table, turns the non-leaf anchors around for
 * enemies, and then fills the registry from character, world and default settings in that order.
 * Because later duplicates are rejected, the earliest source wins for each name. Normal effects
 * are started by event name and leave their list when their finish event fires. Status effects
 * share one container per stat type, which stays alive while it still holds at least one modifier.
 */
using ElroRia.Hellraiser.Actors.AnimationHandling.Controllers;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.EffectsHandling.Constants;
using ElroRia.Hellraiser.Actors.EffectsHandling.VOs;
using ElroRia.Hellraiser.Combat.Config;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	public class EffectsManagerComponent : MonoBehaviour
	{
		/// <summary>
		/// Name of the child looked up with FindChild in PopulateAnchors; every transform below it
		/// is sorted into either anchors or anchorsToFlip.
		/// </summary>
		private const string ANCHOR_PARENT_PATH = "Anchors";
		/// <summary>
		/// Used by CreateErrorMessage to reflect public static fields, with FlattenHierarchy also
		/// picking up inherited ones.
		/// </summary>
		private const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		public AssetBundleModel AssetBundleModel { get; set; }

		/// <summary>
		/// Leaf transforms under the anchor root, keyed by name; GetAnchor also adds bones it finds
		/// later under the Animator.
		/// </summary>
		private Dictionary<string, Transform> anchors;
		/// <summary>
		/// Event name to descriptor; TryAddEffectVO keeps the first descriptor for a name and
		/// rejects later ones.
		/// </summary>
		private readonly Dictionary<string, EffectVO> availableEffects = new Dictionary<string, EffectVO>();
		/// <summary>
		/// Descriptors registered with isPassive set, walked by EnablePassiveEffects and
		/// DisablePassiveEffects.
		/// </summary>
		private readonly List<EffectVO> availablePassiveEffects = new List<EffectVO>();
		/// <summary>
		/// Non-leaf transforms under the anchor root, excluding the root itself; FlipAnchors
		/// rotates them and Flip uses the parent of the first one.
		/// </summary>
		private List<Transform> anchorsToFlip;
		/// <summary>
		/// Settings are consulted in priority order: character first, then the stage's world
		/// settings (may stay null), then the defaults.
		/// </summary>
		private CharFxSettings charSettings;
		private CharFxSettings worldCharSettings;
		private CharFxSettings defaultCharSettings;
		private Transform anchorTransform;

		/// <summary>
		/// Set only by FlipAnchors and passed to every GetVO call, so descriptors resolved after
		/// Initialize use the flipped variant for enemies; Flip does not change it.
		/// </summary>
		private bool isFlipped;

		public bool IsFlipped
		{
			get { return isFlipped; }
		}

		private Actor parentActor;

		public Actor ParentActor
		{
			get { return parentActor; }
		}

		private List<NormalVfxContainer> activeNormalFxContainers = new List<NormalVfxContainer>();

		/// <summary>
		/// One container per stat type; each counts the modifiers that keep its effect alive.
		/// </summary>
		private List<StatusVfxContainer> activeStatusFxContainers = new List<StatusVfxContainer>();

		/// <summary>
		/// Order matters: anchorsToFlip must be filled before FlipAnchors, and isFlipped must be
		/// set before InitSettings resolves descriptors through GetVO.
		/// </summary>
		public void Initialize(AssetBundleModel assetBundleModel, CharFxSettings charFxSettings, Actor parentActor)
		{
			AssetBundleModel = assetBundleModel;
			this.parentActor = parentActor;
			PopulateAnchors();

			if (parentActor.ActorType == EActorType.Enemy)
			{
				FlipAnchors();
			}

			InitSettings(charFxSettings);
		}

		private ActorAnimController animController;

		/// <summary>
		/// The animation controller is looked up once and cached; OnDestroy uses that cached
		/// reference to unsubscribe Flip.
		/// </summary>
		public void AddFlipListener()
		{
			if (animController == null)
			{
				animController = GetComponentInChildren<ActorAnimController>();
			}

			animController.ActionFlip += Flip;
		}

		private UpdateAnchorRotationTransform[] updateAnchorList;

		/// <summary>
		/// Turns the parent of the first non-leaf anchor 180 degrees about its own up axis, then
		/// each UpdateAnchorRotationTransform below it 180 degrees about world up; nothing happens
		/// when there are no non-leaf anchors.
		/// </summary>
		private void Flip(float value)
		{
			if (anchorsToFlip.Count > 0)
			{
				anchorsToFlip[0].parent.Rotate(Vector3.up, 180f, Space.Self);

				// The component list is gathered on the first flip and reused, so components added
				// below that parent later are not included.
				if (updateAnchorList == null)
				{

					updateAnchorList = anchorsToFlip[0].parent.GetComponentsInChildren<UpdateAnchorRotationTransform>();
				}

				if (updateAnchorList != null)
				{
					for (int i = 0; i < updateAnchorList.Length; i++)
					{
						updateAnchorList[i].transform.Rotate(Vector3.up, 180f, Space.World);
					}
				}
			}
		}

		private void InitSettings(CharFxSettings charFxSettings)
		{
			charSettings = charFxSettings;

			// World settings are loaded only when the combat configuration exists and has a
			// non-empty StageVisualID; TryGet is used there, while the default settings go through
			// Get.
			CombatBehaviourConfiguration cbc = Things.Get<CombatModel>().combatBehaviourConfiguration;
			string worldSettingsID = cbc == null ? null : cbc.StageVisualID;
			if (!string.IsNullOrEmpty(worldSettingsID))
			{
				string worldSettingsName = ResourcePathGenerator.GetEnvironmentEffectsSettingsName(worldSettingsID);
				worldCharSettings = AssetBundleModel.TryGet<CharFxSettings>(worldSettingsName, "characters_configs");
			}

			string defaultSettingsName = ResourcePathGenerator.GetDefaultEffectsSettingsName();
			defaultCharSettings = AssetBundleModel.Get<CharFxSettings>(defaultSettingsName, "characters_configs");

			// Unity's object-to-bool conversion skips missing or destroyed settings assets.
			if (charSettings)
			{
				for (int i = 0; i < charSettings.EventEffects.Count; i++)
				{
					var vo = charSettings.EventEffects[i].GetVO(isFlipped);
					TryAddEffectVO(vo);
				}
			}

			if (worldCharSettings)
			{
				for (int i = 0; i < worldCharSettings.EventEffects.Count; i++)
				{
					var vo = worldCharSettings.EventEffects[i].GetVO(isFlipped);
					TryAddEffectVO(vo);
				}
			}

			// Default settings are always read and added last, so their entries only fill names
			// that neither earlier source registered.
			for (int i = 0; i < defaultCharSettings.EventEffects.Count; i++)
			{
				var vo = defaultCharSettings.EventEffects[i].GetVO(isFlipped);
				TryAddEffectVO(vo);
			}
		}

		void OnDestroy()
		{
			if (anchors != null)
			{
				anchors.Clear();
			}
			if (availableEffects != null)
			{
				availableEffects.Clear();
			}
			if (availablePassiveEffects != null)
			{
				availablePassiveEffects.Clear();
			}
			if (anchorsToFlip != null)
			{
				anchorsToFlip.Clear();
			}
			// Status containers are finished and returned to the pool here; normal containers are
			// left to their finish events, which check whether this component still exists.
			if (activeStatusFxContainers != null)
			{
				ClearAllStatusEffects();
			}
			if (animController != null)
			{
				animController.ActionFlip -= Flip;
			}
		}

		/// <summary>
		/// Returns false for an empty name or a name already registered. The prefab is resolved
		/// from effectObjectPath after the descriptor is stored, so a descriptor whose prefab
		/// cannot be found stays registered with a null prefab and is later skipped by the play
		/// methods.
		/// </summary>
		public bool TryAddEffectVO(EffectVO effect)
		{
			if (string.IsNullOrEmpty(effect.eventName) || availableEffects.ContainsKey(effect.eventName))
			{
				return false;
			}
			availableEffects.Add(effect.eventName, effect);

			if (!effect.effectPrefab)
			{
				effect.effectPrefab = EffectsHelper.GetEffectPrefab(effect.effectObjectPath);
			}

			if (effect.isPassive)
			{
				availablePassiveEffects.Add(effect);
			}

			return true;
		}

		/// <summary>
		/// Returns null for an empty or unregistered name.
		/// </summary>
		public EffectVO FindEffectVO(string eventName)
		{
			if (string.IsNullOrEmpty(eventName))
			{
				return null;
			}

			EffectVO ret;
			availableEffects.TryGetValue(eventName, out ret);

			return ret;
		}

		/// <summary>
		/// Builds a message listing the literal EVENT_ constants of EffectsEventConst followed by
		/// every registered event name, one per tab-indented line.
		/// </summary>
		private string CreateErrorMessage(string eventTag)
		{
			Type type = typeof(EffectsEventConst);

			var enumerable = type.GetFields(FLAGS).Where(IsEventConstant);

			var builder = new StringBuilder("Unknown animation event '" + eventTag + "' for '" + gameObject.name + "'! Known events are:\n");

			foreach (var e in enumerable)
			{
				builder.Append("\t").Append(e.GetRawConstantValue()).Append("\n");
			}
			foreach (var e in availableEffects)
			{
				builder.Append("\t").Append(e.Value.eventName).Append("\n");
			}

			return builder.ToString();
		}

		private bool IsEventConstant(System.Reflection.FieldInfo info)
		{
			// IsLiteral with !IsInitOnly selects const fields only, not static readonly ones.
			return info.Name.StartsWith("EVENT_") && info.IsLiteral && !info.IsInitOnly;
		}

		/// <summary>
		/// GetComponentsInChildren includes the root itself, hence the check that keeps the root
		/// out of anchorsToFlip. If the root has no children, it is a leaf and becomes an anchor
		/// under its own name. Duplicate leaf names are logged and the first one is kept.
		/// </summary>
		private void PopulateAnchors()
		{
			anchors = new Dictionary<string, Transform>();
			anchorsToFlip = new List<Transform>();

			anchorTransform = transform.FindChild(ANCHOR_PARENT_PATH);
			var bones = anchorTransform.GetComponentsInChildren<Transform>();

			if (bones != null)
			{
				for (int i = 0; i < bones.Length; i++)
				{
					if (bones[i].childCount == 0)//SPECIAL CASE FOR POINTS
					{
						if (anchors.ContainsKey(bones[i].name))
						{
							LoggerUtil.LogError(LoggerTags.CLIENT_VFX, "[EffectsComponent] ANCHOR ALREADY EXISTS - " + bones[i].name);
						}
						else
						{
							anchors.Add(bones[i].name, bones[i]);
						}
					}
					else
					{
						if (anchorTransform != bones[i])
						{
							anchorsToFlip.Add(bones[i]);
						}
					}
				}
			}
		}

		private void FlipAnchors()
		{
			for (int i = 0; i < anchorsToFlip.Count; i++)
			{
				anchorsToFlip[i].Rotate(Vector3.up, 180f, Space.Self);
			}
			isFlipped = true;
		}

		/// <summary>
		/// Looks in the cached table first, then searches every transform under the child Animator
		/// for an exact name match and caches the first hit. Returns null when neither finds it,
		/// and callers then pass that null as the parent.
		/// </summary>
		public Transform GetAnchor(string anchorName)
		{
			if (anchors.ContainsKey(anchorName))
				return anchors[anchorName];

			var anim = GetComponentInChildren<Animator>();
			if (anim)
			{
				var bones = anim.transform.GetComponentsInChildren<Transform>();
				if (bones == null)
				{
					return null;
				}

				for (int i = 0; i < bones.Length; i++)
				{
					if (anchorName.Equals(bones[i].name))
					{
						anchors.Add(bones[i].name, bones[i]);
						return bones[i];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Unknown or empty event names are ignored without a log.
		/// </summary>
		public void PlayNormalEffect(string eventName)
		{
			var vo = FindEffectVO(eventName);
			if (vo != null)
				PlayNormalEffect(vo);
		}

		/// <summary>
		/// The container is listed before the effect is created, so the finish callback can find
		/// and remove it; the parent is the named anchor, or this transform when anchorName is
		/// empty.
		/// </summary>
		private void PlayNormalEffect(EffectVO effectToPlay)
		{
			if (effectToPlay.effectPrefab == null)
			{
				return;
			}

			var container = NormalVfxContainer.Create();
			container.EffectVO = effectToPlay;
			container.EffectFinishedEvent.AddListener(onNormalEffectFinished);
			activeNormalFxContainers.Add(container);

			var parent = !string.IsNullOrEmpty(container.EffectVO.anchorName) ? GetAnchor(container.EffectVO.anchorName) : transform;
			container.Effect = EffectsHelper.InstantiateEffect(effectToPlay, parent, parentActor, false);
		}

		/// <summary>
		/// Unsubscribes, drops the effect and pools the container. The Unity `this` check keeps a
		/// callback that arrives after destruction from touching the list.
		/// </summary>
		private void onNormalEffectFinished(VfxContainer container)
		{
			NormalVfxContainer normalContainer = (NormalVfxContainer)container;
			normalContainer.EffectFinishedEvent.RemoveListener(onNormalEffectFinished);
			normalContainer.Effect = null;
			normalContainer.ReturnToPool();
			if (this && activeNormalFxContainers != null)
			{
				activeNormalFxContainers.Remove(normalContainer);
			}
		}

		public void SetEffectDisabled(EffectVO effectVO, bool disable = true, bool deactivateGameObject = false)
		{
			if (effectVO == null)
			{
				return;
			}

			SetEffectDisabled(effectVO.eventName, disable, deactivateGameObject);
		}

		/// <summary>
		/// Toggles only the first running normal effect with this name. For example, with two
		/// instances of one event running, the second keeps its state. Status containers are
		/// searched only when no normal effect matched, and those without a descriptor are skipped.
		/// </summary>
		public void SetEffectDisabled(string eventName, bool disable = true, bool deactivateGameObject = false)
		{
			if (string.IsNullOrEmpty(eventName))
			{
				return;
			}

			bool found = false;
			for (int i = 0; i < activeNormalFxContainers.Count; i++)
			{
				if (activeNormalFxContainers[i].EffectVO.eventName == eventName)
				{
					activeNormalFxContainers[i].SetEffectEnabled(!disable, deactivateGameObject);
					found = true;
					break;
				}
			}
			if (found)
			{
				return;
			}

			for (int i = 0; i < activeStatusFxContainers.Count; i++)
			{
				if (activeStatusFxContainers[i].EffectVO == null)
				{
					continue;
				}
				if (activeStatusFxContainers[i].EffectVO.eventName == eventName)
				{
					activeStatusFxContainers[i].SetEffectEnabled(!disable, deactivateGameObject);
					found = true;
					break;
				}
			}
		}

		public void EnablePassiveEffects()
		{
			DisablePassiveEffects(false);
		}

		/// <summary>
		/// Descriptors whose isPassive has been cleared since registration are skipped.
		/// </summary>
		public void DisablePassiveEffects(bool disable = true, bool deactivateGameObject = false)
		{
			for (int i = 0; i < availablePassiveEffects.Count; i++)
			{
				if (!availablePassiveEffects[i].isPassive)
				{
					continue;
				}
				SetEffectDisabled(availablePassiveEffects[i], disable, deactivateGameObject);
			}
		}

		/// <summary>
		/// The modifier is added to its stat type's container. If the container already has a
		/// modifier and a live effect, the effect is not spawned again. For example, a second
		/// modifier of one type just raises the count to 2. Without a descriptor, the registry is
		/// tried under the "vfx_" name. After that come the first matching StatModifierEffects
		/// entries from character, world and default settings, taking the first one TryAddEffectVO
		/// accepts.
		/// </summary>
		public void PlayStatusEffect(SkillModifier modifier)
		{
			StatusVfxContainer container = getCurrentStatusVfxContainer(modifier.Type);
			container.SkillModifiers.Add(modifier);

			if (container.SkillModifiers.Count > 1 && container.Effect != null)
			{
				return;
			}

			if (container.EffectVO == null)
            {
				string modifierEventName = EffectsEventConst.GetModifierEventName(container.StatType);
				// The `as` cast yields null when the registered descriptor is not a
				// StatModifierEffectVO, which sends the search on to the settings lists.
				container.EffectVO = FindEffectVO(modifierEventName) as StatModifierEffectVO;
				if (container.EffectVO == null && charSettings != null)
				{
					for (int i = 0; i < charSettings.StatModifierEffects.Count; i++)
					{
						StatModifierEffectVO vo = charSettings.StatModifierEffects[i].GetVO(isFlipped);
						if (vo.Type == modifier.Type)
						{
							// TryAddEffectVO fails when the name is already taken, and the loop
							// then tries the next entry of the same type.
							if (TryAddEffectVO(vo))
							{
								container.EffectVO = vo;
								break;
							}
						}
					}
				}
				if (container.EffectVO == null && worldCharSettings != null)
				{
					for (int i = 0; i < worldCharSettings.StatModifierEffects.Count; i++)
					{
						StatModifierEffectVO vo = worldCharSettings.StatModifierEffects[i].GetVO(isFlipped);
						if (vo.Type == modifier.Type)
						{
							if (TryAddEffectVO(vo))
							{
								container.EffectVO = vo;
								break;
							}
						}
					}
				}
				if (container.EffectVO == null)
				{
					for (int i = 0; i < defaultCharSettings.StatModifierEffects.Count; i++)
					{
						StatModifierEffectVO vo = defaultCharSettings.StatModifierEffects[i].GetVO(isFlipped);
						if (vo.Type == modifier.Type)
						{
							if (TryAddEffectVO(vo))
							{
								container.EffectVO = vo;
								break;
							}
						}
					}
				}
			}

			// With no descriptor or prefab, the modifier stays counted without an effect; a later
			// modifier of that type reaches this point again because Effect is still null.
			if (container.EffectVO == null)
			{
				return;
			}

			if (container.EffectVO.effectPrefab == null)
			{
				return;
			}

			var parent = !string.IsNullOrEmpty(container.EffectVO.anchorName) ? GetAnchor(container.EffectVO.anchorName) : transform;
			container.Effect = EffectsHelper.InstantiateEffect(container.EffectVO, parent, parentActor, false);
		}

		/// <summary>
		/// If no container exists for the type, one is created and immediately finished and pooled,
		/// because its count is 0. When the last modifier leaves, the effect is force-finished and
		/// the container is pooled and removed.
		/// </summary>
		public void RemoveStatusEffect(SkillModifier modifier)
		{
			StatusVfxContainer container = getCurrentStatusVfxContainer(modifier.Type);
			container.SkillModifiers.Remove(modifier);

			if (container.SkillModifiers.Count < 1)
			{
				container.ForceFinishEffect();
				container.Effect = null;
				container.ReturnToPool();
				activeStatusFxContainers.Remove(container);
			}
		}

		/// <summary>
		/// Linear search by stat type; a miss creates, registers and returns a new pooled
		/// container.
		/// </summary>
		private StatusVfxContainer getCurrentStatusVfxContainer(EStatType type)
		{
			StatusVfxContainer container = null;
			for (int i = 0; i < activeStatusFxContainers.Count; i++)
			{
				if (activeStatusFxContainers[i].StatType == type)
				{
					container = activeStatusFxContainers[i];
					break;
				}
			}
			if (container == null)
			{
				container = StatusVfxContainer.Create();
				container.StatType = type;
				activeStatusFxContainers.Add(container);
			}
			return container;
		}

		private void ClearAllStatusEffects()
		{
			for (int i = 0; i < activeStatusFxContainers.Count; i++)
			{
				activeStatusFxContainers[i].ForceFinishEffect();
				activeStatusFxContainers[i].Effect = null;
				activeStatusFxContainers[i].SkillModifiers.Clear();
				activeStatusFxContainers[i].ReturnToPool();
			}
			activeStatusFxContainers.Clear();
		}
	}
}
