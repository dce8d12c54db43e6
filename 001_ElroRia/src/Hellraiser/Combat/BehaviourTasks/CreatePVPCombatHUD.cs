/*
 * Opens the PvP combat panel with the wave count, the double-time and auto-skill preferences and
 * the quit flag. The task then stays Running until the panel's initialization callback sets
 * Success. Unlike the PvE task, it has no skip panel and uses the fighting-pit panel name.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Create HUD for PvP game mode")]
	public class CreatePVPCombatHUD : BaseCombatAction
	{
		public bool canQuitGame = true;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			var preferenceModel = Things.Get<global::ElroRia.RockyCore.Preferences.Model.IAccountPreferenceModel>();
			bool isTimeMultiplied = preferenceModel.GetBool(EPreferenceKey.DoubleTimeEnabled);
			// Auto-skill is read with a second argument of true; double-time is read without one.
			bool autoSkillEnabled = preferenceModel.GetBool(EPreferenceKey.AutoSkillEnabled, true);

			var propsVo = new CombatPanelVO(CombatModel.CombatVO.WaveCount, isTimeMultiplied, autoSkillEnabled, canQuitGame);
			UiManager.Show(UiElementNames.FIGHTING_PIT_COMBAT_PANEL, propsVo);

			// The listener is removed either in the callback or in OnEnd, whichever runs first.
			CombatCallbacks.CombatPanelInitializedCallback.AddListener(OnCombatPanelReady);
		}

		private void OnCombatPanelReady()
		{
			CombatCallbacks.CombatPanelInitializedCallback.RemoveListener(OnCombatPanelReady);
			// Completes the task on the tree's next OnUpdate.
			currentStatus = TaskStatus.Success;
		}

		public override void OnEnd()
		{
			base.OnEnd();
			CombatCallbacks.CombatPanelInitializedCallback.RemoveListener(OnCombatPanelReady);
		}
	}
}
