/*
 * Keeps the combat skill panels in step with combat events. Init must run before anything else,
 * because it creates the panel list and subscribes to four CombatCallbacks signals; OnDestroy
 * clears the list and removes those same listeners. Add builds each panel through the factory,
 * parents it under this object and wires its click, hold and release delegates. When an actor
 * spawns, its events are hooked so that hero skill use, cooldown changes, death and revival update
 * the panel whose slotID equals the actor's SlotID. Holding a skill button opens a single shared
 * tooltip popover, and releasing it closes that popover.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Strange.Extensions;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SkillInformationDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Factories;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.ViewController
{
	public class SkillsViewController : Injectable
	{
		[Inject]
		public ISkillsPanelFactory SkillPanelFactory { get; set; }
		
		[Inject]
		public SkillDatabase SkillDatabase { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		[Inject]
		public UIManager UIManager { get; set; }

		/// <summary>
		/// Only Add fills this list, and it stays null until Init runs, so Activate, Deactivate and
		/// every handler depend on Init having been called.
		/// </summary>
		public List<SkillPanel> SkillsPanelViews { get; private set; }

		public void Init()
		{
			SkillsPanelViews = new List<SkillPanel>();
			CombatCallbacks.UpdateSkillPanelSelectedSkill.AddListener(UpdateSkillSelection);
			CombatCallbacks.TriggerGlobalCooldownCallback.AddListener(ActivateGlobalCooldown);
			CombatCallbacks.ActorSpawnedCallback.AddListener(OnActorSpawned);
			CombatCallbacks.UpdateSkillButtonsHighlight.AddListener(UpdateHighlightOnSkills);
		}


		protected override void OnDestroy()
		{
			SkillsPanelViews.Clear();
			CombatCallbacks.UpdateSkillPanelSelectedSkill.RemoveListener(UpdateSkillSelection);
			CombatCallbacks.TriggerGlobalCooldownCallback.RemoveListener(ActivateGlobalCooldown);
			CombatCallbacks.ActorSpawnedCallback.RemoveListener(OnActorSpawned);
			CombatCallbacks.UpdateSkillButtonsHighlight.RemoveListener(UpdateHighlightOnSkills);
			base.OnDestroy();
		}

		/// <summary>
		/// Shows this object and every panel Add created; Deactivate mirrors this by hiding them
		/// all.
		/// </summary>
		public void Activate()
		{
			gameObject.SetActive(true);

			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillsPanelViews[i].gameObject.SetActive(true);
			}
		}

		public void Deactivate()
		{
			gameObject.SetActive(false);

			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillsPanelViews[i].gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// These handlers are attached for every spawned actor, heroes and enemies alike, so each
		/// handler filters on the actor type itself.
		/// </summary>
		void OnActorSpawned(ActorController actorController)
		{
			actorController.ActorEvents.OnRevive += OnActorRevived;
			actorController.ActorEvents.OnDeath  += OnActorDied;
			actorController.ActorEvents.OnBeforeSkill  += OnBeforSkill;
			actorController.ActorEvents.OnUpdateSkillCooldown += OnUpdateSkillCooldown;
		}

		/// <summary>
		/// SetParent with false keeps the prefab's local position and scale. The panel's click goes
		/// out through SkillClickCallback, and its hold and release open and close the tooltip.
		/// </summary>
		public void Add(SkillsPanelVO pSkillPanel)
		{
			SkillPanel skillPanel = SkillPanelFactory.Create(pSkillPanel);
			skillPanel.transform.SetParent(transform, false);
			skillPanel.OnSkillButtonClicked = OnSkillClick;
			skillPanel.HoldSkillSignal = OnOpenSkillInfo;
			skillPanel.ReleaseSkillSignal = OnHideSkillInfo;
			SkillsPanelViews.Add(skillPanel);
		}

		/// <summary>
		/// Every panel is cleared first. A panel whose slotID matches the player's slot then shows
		/// the player's assignment, and the hero check runs only when the player did not match that
		/// panel. Example: with the player in slot 0 and the hero in slot 1, panel 0 shows the
		/// player's selection, panel 1 shows the hero's, and the rest show none.
		/// </summary>
		void UpdateSkillSelection(TriggerSkillVO pPlayer, TriggerSkillVO pHero, TriggerSkillVO pEnemy)
		{
			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				skillPanel.DeselectAll();
				if (pPlayer != null && skillPanel.slotID == pPlayer.SlotID)
				{
					skillPanel.UpdateSelectedButton(pPlayer.SkillAssignment, true);
				}
				else if (pHero != null && skillPanel.slotID == pHero.SlotID)
				{
					skillPanel.UpdateSelectedButton(pHero.SkillAssignment, true);
				}
			}
		}

		/// <summary>
		/// Every panel is first deselected and blocked. Then each non-enemy entry highlights
		/// buttons on the first panel whose slotID matches, so panels without a matching entry stay
		/// blocked.
		/// </summary>
		void UpdateHighlightOnSkills(ActorSkillsDataVO[] pActorSkillsDataVo)
		{
			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				skillPanel.DeselectAll();
				skillPanel.BlockAllButtons();
			}

			for (int i = 0; i < pActorSkillsDataVo.Length; i++)
			{
				ActorSkillsDataVO vo = pActorSkillsDataVo[i];
				// Enemy entries are skipped, so no panel is highlighted for them.
				if (vo.actorType == EActorType.Enemy)
				{
					continue;
				}

				for (int j = 0; j < SkillsPanelViews.Count; j++)
				{
					SkillPanel skillPanel = SkillsPanelViews[j];
					skillPanel.DeselectAll();

					if (vo.slotID == skillPanel.slotID)
					{
						skillPanel.HighlightButtons(vo.skillAssignment);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only hero actors drive the panels. The skill's own cooldown always starts, but the
		/// global cooldown across all panels starts only for Skill1 or Skill2; any other assignment
		/// starts just its own cooldown.
		/// </summary>
		void OnBeforSkill(ActorController pActorController, ESkillAssignment pSkillAssignment, float pSkillCooldown, float pGlobalCooldown)
		{
			if (pActorController.ActorType == EActorType.Hero)
			{
				ActivateSkillCooldown(pActorController.SlotID, pSkillAssignment, pSkillCooldown);
				if (pSkillAssignment == ESkillAssignment.Skill1 ||
					pSkillAssignment == ESkillAssignment.Skill2)
				{
					ActivateGlobalCooldown(pGlobalCooldown);	
				}
			}
		}

		/// <summary>
		/// Stops at the first panel with a matching slotID; if none matches, no cooldown is shown.
		/// </summary>
		void ActivateSkillCooldown(int pSlotID, ESkillAssignment pAssignment, float pCooldown)
		{
			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				if (skillPanel.slotID == pSlotID)
				{
					skillPanel.StartCooldown(pCooldown, pAssignment);
					break;
				}
			}
		}

		/// <summary>
		/// Listener for TriggerGlobalCooldownCallback: non-hero actor types are ignored, and heroes
		/// pass through to the float overload.
		/// </summary>
		void ActivateGlobalCooldown(EActorType pActorType, float pGlobalcooldown)
		{
			if(pActorType == EActorType.Hero)
				ActivateGlobalCooldown(pGlobalcooldown);
		}
		
		/// <summary>
		/// Negative durations are clamped to zero, so -1.5 becomes 0. The cooldown is then applied
		/// to every panel regardless of slot.
		/// </summary>
		void ActivateGlobalCooldown(float globalCooldown)
		{
			if (globalCooldown < 0)
			{
				globalCooldown = 0;
			}

			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				skillPanel.StartGlobalCooldown(globalCooldown);
			}
		}

		/// <summary>
		/// Non-hero casters are ignored. The new cooldown goes only to the first panel whose slotID
		/// equals the caster's SlotID.
		/// </summary>
		void OnUpdateSkillCooldown(ActorController pCaster, ESkillAssignment pSkillAssignment, float pNewCooldown)
		{
			if (pCaster.ActorType != EActorType.Hero)
			{
				return;
			}

			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				if (skillPanel.slotID == pCaster.SlotID)
				{
					skillPanel.UpdateSkillCooldown(pNewCooldown, pSkillAssignment);
					break;
				}
			}
		}

		/// <summary>
		/// Only forwards the panel's trigger to SkillClickCallback listeners; this controller takes
		/// no other action on a click.
		/// </summary>
		void OnSkillClick(TriggerSkillVO trigger)
		{
			CombatCallbacks.SkillClickCallback.Dispatch(trigger);
		}

		/// <summary>
		/// Unlike the cooldown handlers, this loop does not break, so every panel sharing the
		/// hero's slotID is disabled. OnActorRevived below re-enables them the same way.
		/// </summary>
		void OnActorDied(ActorController pActorController, ActorController pKiller)
		{
			if (pActorController.ActorType != EActorType.Hero)
			{
				return;
			}
			
			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				if (skillPanel.slotID == pActorController.SlotID)
				{
					skillPanel.DisableButtons();
				}
			}
		}

		void OnActorRevived(ActorController pActorController)
		{
			if (pActorController.ActorType != EActorType.Hero)
			{
				return;
			}
			
			for (int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillPanel skillPanel = SkillsPanelViews[i];
				if (skillPanel.slotID == pActorController.SlotID)
				{
					skillPanel.EnableButtons();
				}
			}
		}

		/// <summary>
		/// The one open tooltip, shared by hold and release; null when none is open.
		/// </summary>
		private SkillTooltipPopover currentSkillTooltip;

		/// <summary>
		/// Any earlier tooltip is closed first, so at most one is shown. The slotID must belong to
		/// a panel and the index must fall within that panel's SkillDescriptions, because
		/// skillDescriptor is used below without a null check.
		/// </summary>
		private void OnOpenSkillInfo(int skillDescriptionIndex, Vector3 position, int slotID)
		{
			if (currentSkillTooltip != null)
			{
				currentSkillTooltip.Close();
			}

			SkillDescription skillDescriptor = null;
			for(int i = 0; i < SkillsPanelViews.Count; i++)
			{
				SkillsPanelVO vo = SkillsPanelViews[i].skillsPanelVO;
				if(vo.SlotID == slotID)
				{
					skillDescriptor = vo.SkillDescriptions[skillDescriptionIndex];
					break;
				}
			}

			// The database entry's textId becomes the description text handed to the tooltip
			// together with the descriptor.
			BasicSkillInfo basicSkillInfo = SkillDatabase.GetSimpleSkillListDescriptionByID(skillDescriptor.SkillId.ID);
			string heroSkillDescription = basicSkillInfo.textId;
			currentSkillTooltip = UIManager.ShowPopover<SkillTooltipPopover>(Common.Enums.Generated.UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER, position, null, 30);
			currentSkillTooltip.ShowSkill(skillDescriptor, heroSkillDescription, position, 0);
		}

		/// <summary>
		/// The field is reset even when no tooltip was open, so the next hold always starts from an
		/// empty state.
		/// </summary>
		private void OnHideSkillInfo()
		{
			if (currentSkillTooltip != null)
			{
				currentSkillTooltip.Close();
			}
			currentSkillTooltip = null;
		}
	}
}
