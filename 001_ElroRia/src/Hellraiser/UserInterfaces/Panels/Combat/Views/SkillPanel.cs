/*
 * Shows one hero slot's icon, dead frame and up to two SkillButtons, and routes input and combat
 * updates between them and the rest of the combat UI. Init must run first: it stores the slot, the
 * combat clock and two prebuilt TriggerSkillVOs, sets the button images, and wires each
 * SkillInfoComponent's tap, hold and release into OnSkillTap, OnHoldSkill and OnReleaseSkill.
 * These forward to the public OnSkillButtonClicked, HoldSkillSignal and ReleaseSkillSignal
 * delegates. Controllers call the cooldown, selection, block and highlight methods, which map
 * Skill1 to index 0 and Skill2 to index 1 and forward to that button. Stat changes from
 * CombatStatsCallbacks reach every button through OnUpdateStat, and OnDestroy unhooks the
 * callbacks object stored by SetCallbacks.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Callbacks;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views
{
	/// <summary>
	/// Responsible for showing all skills for one hero in one slot
	/// </summary>
	public class SkillPanel : strange.extensions.mediation.impl.View
    {
        #region - variables -

        /// <summary>
        /// Number of button slots Init visits.
        /// </summary>
        const int MAX_SKILLS = 2;
        /// <summary>
        /// Serialized order matters: index 0 is Skill1 and index 1 is Skill2, and the order must
        /// line up with skillInfoComponents.
        /// </summary>
        [SerializeField] List<SkillButton> skillButtons = new List<SkillButton>();
        [SerializeField] Image heroIcon;
        [SerializeField] GameObject deadFrame;
        /// <summary>
        /// Assigned from outside; each call site null-checks these delegates, so input on a panel
        /// with no listener is ignored.
        /// </summary>
        public System.Action<TriggerSkillVO> OnSkillButtonClicked;
        public System.Action<int, Vector3, int> HoldSkillSignal;
        public System.Action ReleaseSkillSignal;

        public SkillsPanelVO skillsPanelVO { get; private set; }

        int slotId;
        public int slotID
        {
            get
            {
                return slotId;
            }
            private set
            {
                slotId = value;
            }
        }

        /// <summary>
        /// Built once in Init, so every tap on a given skill sends the same instance.
        /// </summary>
        TriggerSkillVO skill1Trigger;
        TriggerSkillVO skill2Trigger;

        ICombatTimeService combatTimeService;

        /// <summary>
        /// Paired by index with skillButtons; each component passes its index back as the first
        /// argument of tap and hold.
        /// </summary>
        [SerializeField] List<SkillInfoComponent> skillInfoComponents = new List<SkillInfoComponent>();
        CombatStatsCallbacks combatStatsCallbacks;

        #endregion

        #region - initialize -

        public void Init(SkillsPanelVO pSkillsPanelVO, Sprite heroImage, Sprite[] skillsImage, ICombatTimeService pCombatTimeService)
		{
			skillsPanelVO = pSkillsPanelVO;
			slotID = skillsPanelVO.SlotID;
			skill1Trigger = new TriggerSkillVO (slotID, ESkillAssignment.Skill1);
			skill2Trigger = new TriggerSkillVO (slotID, ESkillAssignment.Skill2);

            combatTimeService = pCombatTimeService;

			heroIcon.sprite = heroImage;
			deadFrame.SetActive(false);

            // Passed to every SetSkillDescription as the info dialog's offset from its button.
            Vector2 SKILL_DESCRIPTION_DIALOG_POSITION_OFFSET = new Vector2(0f, 1.2f);//dialog offset from the button
			for (int i = 0; i < MAX_SKILLS; i++) 
			{
				// Slots that have an image get a sprite and input wiring; the others are hidden.
				if(i < skillsImage.Length)
				{
					skillButtons[i].SetImage(skillsImage[i]);

                    skillInfoComponents[i].OnTap += OnSkillTap;

                    skillInfoComponents[i].ActionShowSkillInfo = OnHoldSkill;
                    skillInfoComponents[i].ActionHideSkillInfo = OnReleaseSkill;
                    skillInfoComponents[i].SetSkillDescription(i, SKILL_DESCRIPTION_DIALOG_POSITION_OFFSET, slotId);
                }
                else
                {
					// Removing the hidden button means later loops and Count checks here see only
					// buttons with a skill; its SkillInfoComponent gets no wiring.
					skillButtons[i].gameObject.SetActive(false);
                    skillButtons.RemoveAt(i);
                }
			}
        }

        public void SetCallbacks(CombatStatsCallbacks callbacks)
        {
            combatStatsCallbacks = callbacks;
            // OnDestroy removes this subscription from the same stored object.
            combatStatsCallbacks.OnStatUpdate += OnUpdateStat;
        }

        protected override void OnDestroy()
        {
            combatStatsCallbacks.OnStatUpdate -= OnUpdateStat;

            // Clearing the delegates and the info components' actions drops the links between this
            // view and its listeners once it is destroyed.
            this.HoldSkillSignal = null;
            this.ReleaseSkillSignal = null;
            this.OnSkillButtonClicked = null;

            for (int i = 0; i < skillInfoComponents.Count; i++)
            {
                skillInfoComponents[i].OnTap -= OnSkillTap;
                skillInfoComponents[i].ActionShowSkillInfo = null;
                skillInfoComponents[i].ActionHideSkillInfo = null;
            }

            skillButtons.Clear();

            base.OnDestroy();
        }
		#endregion

        #region - skill description on preview and hold -

        /// <summary>
        /// Fires only when a listener exists and the tapped button is interactable, so blocked,
        /// dead or frozen buttons ignore taps. Index 0 sends skill1Trigger and any other index
        /// sends skill2Trigger. A highlighted button is then moved to FreezeSelection.
        /// </summary>
        void OnSkillTap(int pSkillDescriptionIndex, int pSlotID)
		{
            if (OnSkillButtonClicked != null && this.skillButtons[pSkillDescriptionIndex].IsInteractable)
            {
                OnSkillButtonClicked(pSkillDescriptionIndex == 0 ? skill1Trigger : skill2Trigger);
                
                if (this.skillButtons[pSkillDescriptionIndex].IsHighlighted)
                {
                    this.skillButtons[pSkillDescriptionIndex].FreezeSelection();
                }
            }
		}

		public void OnHoldSkill(int skillDescriptionIndex, Vector3 position, int slotID)
		{
            if (HoldSkillSignal != null)
            {
                HoldSkillSignal(skillDescriptionIndex, position, slotID);
            }
        }

		public void OnReleaseSkill()
		{
			if (ReleaseSkillSignal != null)
			{
			    ReleaseSkillSignal();
			}
		}

		#endregion

		#region - skill mechanic -

		/// <summary>
		/// Returns null for any other assignment, and callers treat that as nothing to do.
		/// </summary>
		SkillButton GetButton(ESkillAssignment pSkillAssignment)
		{
			if (pSkillAssignment == ESkillAssignment.Skill1)
			{
				return skillButtons[0];
			}
			
			if (pSkillAssignment == ESkillAssignment.Skill2)
			{
				return skillButtons[1];
			}

			return null;
		}

		public void StartCooldown(float duration, ESkillAssignment pSkillAssignment)
		{
			// A coroutine can't start on an inactive GameObject, so calls on a hidden panel are
			// dropped. The countdown runs on this panel, so deactivating the panel also stops the
			// button's countdown.
			if (!this.gameObject.activeSelf)
			{
				return;
			}

			var skillButton = GetButton(pSkillAssignment);
			if (skillButton != null)
			{
				StartCoroutine(skillButton.StartCooldown(duration, combatTimeService));
			}
		}

		/// <summary>
		/// Each button decides in StartGlobal whether the global or its own cooldown drives its
		/// fill.
		/// </summary>
		public void StartGlobalCooldown(float globalDuration)
		{
			if (!this.gameObject.activeSelf)
			{
				return;
			}

			for(int i = 0; i < skillButtons.Count; i++)
			{
				var button = skillButtons[i];
				button.StartGlobal(globalDuration, combatTimeService);
			}
		}

		/// <summary>
		/// pNewCooldown is passed through unchanged; SkillButton treats it as an absolute finish
		/// time on the combat clock.
		/// </summary>
		public void UpdateSkillCooldown(float pNewCooldown, ESkillAssignment pSkillAssignment)
		{
			if (!this.gameObject.activeSelf)
			{
				return;
			}
			
			var skillButton = GetButton(pSkillAssignment);
			if (skillButton != null)
			{
				skillButton.UpdateSkillCooldown(combatTimeService, pNewCooldown);
			}
		}

		/// <summary>
		/// Besides disabling every button, this shows the panel-level dead frame.
		/// </summary>
		public void DisableButtons() 
		{
			for(int i = 0; i < skillButtons.Count; i++)
			{
				var button = skillButtons[i];
				button.Disable();
			}
			deadFrame.SetActive(true);
		}

		public void EnableButtons() 
		{
			for(int i = 0; i < skillButtons.Count; i++)
			{
				var button = skillButtons[i];
				button.Enable();
			}
			deadFrame.SetActive(false);
		}

		/// <summary>
		/// A status effect applies to the whole hero, so every button gets the same blocker change.
		/// </summary>
		void OnUpdateStat(EStatType pStatType, bool pIsActive)
		{
			for(int i = 0; i < skillButtons.Count; i++)
			{
				var button = skillButtons[i];
				button.EnableStatusEffect(pStatType, pIsActive);
			}
		}

		/// <summary>
		/// Unlike the cooldown methods, this has no active-state guard, since it starts no
		/// coroutine.
		/// </summary>
		public void UpdateSelectedButton(ESkillAssignment pSkillAssignment, bool pIsSelected)
		{
            var skillButton = GetButton(pSkillAssignment);
			if (skillButton != null)
			{
				skillButton.UpdateSelection(pIsSelected);
			}
		}

		public void DeselectAll()
		{
			for(int i = 0; i < skillButtons.Count; i++)
			{
				var button = skillButtons[i];
				button.UpdateSelection(false);
			}
		}

		public void BlockAllButtons()
		{
			for(int i = 0; i < skillButtons.Count; i++)
			{
				var button = skillButtons[i];
				button.Block();
			}
		}

		/// <summary>
		/// The Count checks skip the highlight when Init removed that button.
		/// </summary>
		public void HighlightButtons(ESkillAssignment pSkillAssignment)
		{
			if (pSkillAssignment == ESkillAssignment.Skill1)
			{
				if (skillButtons.Count > 0)
				{
					skillButtons[0].Highlight();
				}
			}
			else if (pSkillAssignment == ESkillAssignment.Skill2 && skillButtons.Count > 1)
			{
				skillButtons[1].Highlight();
			}
		}

        /// <summary>
        /// Get position of button.
        /// </summary>
        /// <param name="pSkillAssignment">Assignment of the skill.</param>
        /// <returns>Position of skill button.</returns>
        public Vector2 GetButtonPosition(ESkillAssignment pSkillAssignment)
        {
            // An assignment other than Skill1 or Skill2 returns Vector2.zero, the same value as a
            // missing button, so a zero result can mean either failure.
            if (pSkillAssignment != ESkillAssignment.Skill1 && pSkillAssignment != ESkillAssignment.Skill2)
            {
                LoggerUtil.LogError(LoggerTags.UI, "You are trying to get skill button position for skill type: " + pSkillAssignment);
                return Vector2.zero;
            }

            int index = pSkillAssignment == ESkillAssignment.Skill1 ? 0 : 1;

            if (index < skillButtons.Count)
            {
                // World position; the cast to Vector2 drops z.
                return (Vector2)skillButtons[index].transform.position;
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.UI, "You are trying to get skill button position for skill: " + pSkillAssignment + " but only " + skillButtons.Count + " available.");
                return Vector2.zero;
            }
        }

        /// <summary>
        /// Get the transform of the button of the skill.
        /// </summary>
        /// <param name="pSkillAssignment">Assignment of the skill.</param>
        /// <returns>Transform of the button of the skill.</returns>
        public Transform GetButtonTransform(ESkillAssignment pSkillAssignment)
        {
            if (pSkillAssignment != ESkillAssignment.Skill1 && pSkillAssignment != ESkillAssignment.Skill2)
            {
                LoggerUtil.LogError(LoggerTags.UI, "You are trying to get skill button transform for skill type: " + pSkillAssignment);
                return null;
            }

            int index = pSkillAssignment == ESkillAssignment.Skill1 ? 0 : 1;

            if (index < skillButtons.Count)
            {
                // Returns null in both failure cases, so callers must null-check.
                return skillButtons[index].transform;
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.UI, "You are trying to get skill button transform for skill: " + pSkillAssignment + " but only " + skillButtons.Count + " available.");
                return null;
            }
        }

        public Vector2 GetButtonSize(ESkillAssignment pSkillAssignment)
        {
            if (pSkillAssignment != ESkillAssignment.Skill1 && pSkillAssignment != ESkillAssignment.Skill2)
            {
                LoggerUtil.LogError(LoggerTags.UI, "You are trying to get skill button size for skill type: " + pSkillAssignment);
                return Vector2.zero;
            }

            int index = pSkillAssignment == ESkillAssignment.Skill1 ? 0 : 1;

            if (index < skillButtons.Count)
            {
                // sizeDelta matches the rect's size only when its anchors are not stretched; with
                // stretched anchors it is the difference from the anchor area.
                return skillButtons[index].rectTransform().sizeDelta;
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.UI, "You are trying to get skill button size for skill: " + pSkillAssignment + " but only " + skillButtons.Count + " available.");
                return Vector2.zero;
            }
        }

        #endregion
    }
}
