/*
 * Drives the status bar that floats above an actor. Init stores the actor, its type and a pool
 * model, then instantiates the shared status bar prefab as a child and finds its health bar, XP
 * bar and modifier slot views by child name. After setup, callers push health, XP, colour and
 * modifier changes through the public methods, which forward them to those views. Active modifiers
 * are kept in an ordered list that maps one-to-one onto the fixed modifier slots. The slots are
 * redrawn whenever a modifier is added, removed or reports a count change.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using UnityEngine;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public class StatusController : MonoBehaviour
	{
		/// <summary>
		/// Placeholder texture for modifiers that have no icon; because it is static, one 142x142
		/// texture is shared by all instances and replaced by each Awake.
		/// </summary>
		static Texture2D missing;  

		ActorController actorController;
		EActorType actorType;

		ElroRia.Hellraiser.Helpers.Models.IPoolModel PoolModel;

		ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views.HealthBarView barHealthBarView;
		ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views.XPBarView xpBarView;

		/// <summary>
		/// Pivot handed to the health bar view during its Init.
		/// </summary>
		[SerializeField]
		Transform healthBarPivot;

		List<ElroRia.Hellraiser.SkillSystem.BaseModifier> activeModifiers = new List<ElroRia.Hellraiser.SkillSystem.BaseModifier>();
		/// <summary>
		/// Slot views owned by the ActiveModifiersView; this stays null when the status bar has no
		/// "ActiveMods" child.
		/// </summary>
		List<ModifierView> effectModifiersList;

		/// <summary>
		/// Per-modifier sprite cache, checked before the modifier's own icon and cleared when that
		/// modifier is removed.
		/// </summary>
		Dictionary<ElroRia.Hellraiser.SkillSystem.BaseModifier, Sprite> modifierTextures = new Dictionary<ElroRia.Hellraiser.SkillSystem.BaseModifier, Sprite>();

		void Awake()
		{
			missing = new Texture2D(142, 142); 
		}

		void Start()
		{
			var statusBar = transform.FindChild("StatusBar");
			// Turns the bar to the main camera's forward direction once, so it faces the camera
			// from the start.
			statusBar.rotation = Quaternion.LookRotation(UnityEngine.Camera.main.transform.forward);
		}
		

		/// <summary>
		/// Must run before any Update or modifier method, since those use the views set up here;
		/// the fields are assigned first because InitializeHeathBar reads PoolModel, actorType and
		/// actorController.
		/// </summary>
		public void Init(ActorController pActorController, AssetBundleModel assetBundleModel, IPoolModel pPoolModel)
		{
			actorController = pActorController;
			actorType = actorController.ActorType;
			PoolModel = pPoolModel;

			//create Bar GameObject.  
			InitializeBars(assetBundleModel);
		}


		void OnDestroy()
		{
			if (effectModifiersList != null)
			{
				effectModifiersList.Clear();
			}
			if (activeModifiers != null)
			{
				activeModifiers.Clear();
			}
			if (modifierTextures != null)
			{
				modifierTextures.Clear();
			}
		}

		#region SETUP

		void InitializeBars(AssetBundleModel assetBundleModel)
		{
			var statusBarPrefab = assetBundleModel.Get<GameObject>(ResourcePathGenerator.GetStatusBar(),
			                                                       "character_shared");
			GameObject statusBarObject = Instantiate(statusBarPrefab);

			// Copying the prefab name drops the "(Clone)" suffix that Unity adds, so the instance
			// carries the prefab's own name.
			statusBarObject.name = statusBarPrefab.name;
			// Passing false keeps the prefab's local transform, which places the bar relative to
			// the actor rather than at a world position.
			statusBarObject.transform.SetParent(transform, false);

			// Each bar is optional: a missing child leaves its view field null.
			InitializeHeathBar(statusBarObject, assetBundleModel);
			InitializeXpBar(statusBarObject);
			InitializeActiveMods(statusBarObject);
		}

		void InitializeXpBar(GameObject statusBarObject)
		{
			var xpBar = statusBarObject.transform.FindChild("XPBar");

			if (xpBar != null)
			{
				xpBarView = xpBar.GetComponent<XPBarView>();
			}
		}

		public void UpdateXpBar(int startLevel, int endLevel, float newXp, float nextLvlXp)
		{
			// Passes the health bar's UpdateLevel as a delegate, so the XP bar view can report
			// level changes to the health bar's level display.
			xpBarView.UpdateXpBar(startLevel, endLevel, newXp, nextLvlXp, barHealthBarView.UpdateLevel);
		}

		void InitializeHeathBar(GameObject statusBarObject, AssetBundleModel assetBundleModel)
		{
			var healthBar = statusBarObject.transform.FindChild("HealthBar");

			if (healthBar != null)
			{
				barHealthBarView = healthBar.GetComponent<HealthBarView>();

				barHealthBarView.Init(assetBundleModel, PoolModel, healthBarPivot, actorType);

				// Seeds the level display with the actor's current LEVEL value from its data
				// model.
				barHealthBarView.UpdateLevel(actorController.actorDataModel.GetLevel(ELevelLikeThing.LEVEL));
			}
		}

		public void UpdateHealthbarColor()
		{
			barHealthBarView.SetHealthbarColor(actorController.CombatStats, actorType);
		}

		public void UpdateHealthBar(float newHealth, float maxHeatlh)
		{
			barHealthBarView.UpdateHealthBar(newHealth, maxHeatlh);
		}
		#endregion

		#region active mods

		void InitializeActiveMods(GameObject statusBarObject)
		{
			var activeMods = statusBarObject.transform.FindChild("ActiveMods");

			if (activeMods != null)
			{
				var ams = activeMods.GetComponent<ActiveModifiersView>();

				effectModifiersList = ams.ModifiersList;
			}
		}

		public void AddModifierIcon(BaseModifier modifier)
		{
			// The colour is refreshed before the list changes, based on the actor's current combat
			// stats.
			UpdateHealthbarColor();

			// A List accepts duplicates, so adding the same modifier twice fills two slots.
			activeModifiers.Add(modifier);

			// The count-change subscription keeps this modifier's slot redrawn until
			// RemoveModifierIcon detaches it.
			modifier.OnCountChanged.AddListener(CountChangedUpdateIcons);
			UpdateStatusIcons();
		}

		void CountChangedUpdateIcons(BaseModifier modifier)
		{
			UpdateStatusIcons();
		}

		public void RemoveModifierIcon(BaseModifier modifier)
		{
			UpdateHealthbarColor();

			// A modifier that is not tracked only triggers the colour refresh; nothing else
			// changes.
			if (activeModifiers.Contains(modifier))
			{
				activeModifiers.Remove(modifier);
				modifier.OnCountChanged.RemoveListener(CountChangedUpdateIcons);

				if (modifierTextures.ContainsKey(modifier))
				{
					modifierTextures.Remove(modifier);
				}
				UpdateStatusIcons();
			}
		}

		void UpdateStatusIcons()
		{
			// Every slot is hidden first, and only slots whose index is below the modifier count
			// are refilled, in list order. For example, 5 slots and 2 modifiers show slots 0 and
			// 1, while a 7th modifier with only 5 slots gets no slot at all.
			for (int i = 0; i < effectModifiersList.Count; i++)
			{
				ModifierView modifierView = effectModifiersList[i];
				var icon = modifierView.icon;

				modifierView.hide();

				if (i < activeModifiers.Count)
				{
					var modifier = activeModifiers[i];

					var spriteRenderer = icon.GetComponent<SpriteRenderer>();
					
					if (spriteRenderer != null)
					{
						spriteRenderer.sprite = GetSpriteFromModifier(modifier);

						// A timed modifier has its duration drawn now, and the slot's RefreshTimed
						// is registered as its duration-change callback; any other modifier gets
						// an empty text field.
						if (modifier is TimedModifier)
						{
							modifierView.RefreshTimed(modifier as TimedModifier);
							(modifier as TimedModifier).onRemainingDurationChanged = modifierView.RefreshTimed;
						}
						else
						{
							modifierView.textField.text = string.Empty;
						}

						// Only the Buff and Debuff types light an indicator; any other type shows
						// neither.
						modifierView.BuffIndicator.SetActive(modifier.type ==ElroRia.Hellraiser.SkillSystem.Enums.EModifierType.Buff);
						modifierView.DebuffIndicator.SetActive(modifier.type ==ElroRia.Hellraiser.SkillSystem.Enums.EModifierType.Debuff);


						modifierView.show();
					}
				}
			}
		}

		/// <summary>
		/// Lookup order is the cached sprite, then the modifier's own icon, then a new sprite cut
		/// from the whole placeholder texture with its pivot at the centre.
		/// </summary>
		Sprite GetSpriteFromModifier(BaseModifier modifier)
		{
			if (modifierTextures.ContainsKey(modifier))
			{
				return modifierTextures[modifier];
			}

			if (modifier.icon != null)
			{
				return modifier.icon;
			}

			return Sprite.Create(missing, new Rect(0, 0, missing.width, missing.height), new Vector2(0.5f, 0.5f));
		}
		#endregion
	}
}
