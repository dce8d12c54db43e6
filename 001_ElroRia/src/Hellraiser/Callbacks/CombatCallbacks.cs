/*
 * Bundles combat signals for skill input, auto-skill and double-time toggles, cooldowns, panel and
 * button state, wave progress, combat end and actor spawning. Each field is created with the
 * instance and dispatches to whatever listeners are attached.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Net.Generated;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
	public class CombatCallbacks
	{
		public Signal<TriggerSkillVO> SkillClickCallback = new Signal<TriggerSkillVO>();

		public Signal<bool> SwitchAutoSkillCallback = new Signal<bool>();
		public Signal<bool> ForceAutoSkillToggle = new Signal<bool>();
		public Signal<bool> ForceDoubleTimeToggle = new Signal<bool>();
		/// <summary>
		/// Three skill value objects arrive in declared order, so a listener must accept all three.
		/// </summary>
		public Signal<TriggerSkillVO, TriggerSkillVO, TriggerSkillVO> UpdateSkillPanelSelectedSkill = new Signal<TriggerSkillVO, TriggerSkillVO, TriggerSkillVO>();
		
		public Signal<EActorType, float> TriggerGlobalCooldownCallback = new Signal<EActorType, float>();
		
		public Signal<bool, bool, bool> UpdateCombatButtonsStateCallback = new Signal<bool, bool, bool>();
		public Signal<bool, bool> UpdateCombatPanelStateCallback = new Signal<bool, bool>();
		public Signal CombatPanelInitializedCallback = new Signal();

		public Signal<ActorSkillsDataVO[]> UpdateSkillButtonsHighlight = new Signal<ActorSkillsDataVO[]>();
		public Signal StartNextWaveCallback = new Signal();
		/// <summary>
		/// Pairs a bool with the generated ErrorCodes value in one dispatch, instead of using the
		/// split success and fail pattern.
		/// </summary>
		public Signal<bool, ErrorCodes> EndCombatServerAnswerCallback = new Signal<bool, ErrorCodes>();
		public Signal WillExitCombatScene = new Signal();

		public Signal<ActorController> ActorSpawnedCallback = new Signal<ActorController>();
	}
}
