/*
 * Opens the PvE combat panel, built from the wave count, two account preferences and the quit
 * flag. It can also add a skip panel for the tutorial battle. The task stays Running until the
 * panel reports it is initialized. The skip button leaves combat by signalling the scene exit,
 * tracking the skip step and dispatching the go-home signal, in that order.
 */
using Assets.Sources.ElroRia.Hellraiser.UserInterfaces.Popups.SkipPopup;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Craete HUD for PVE game mode")]
	[TaskCategory("Infernals/Combat/HUD")]
	public class CreatePVECombatHUD : BaseCombatAction
	{
		public bool canSkipTutorialBattle;
		public bool canQuitGame = true;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		[Inject]
		public GoToHomeSignal GoToHomeSignal { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			IAccountPreferenceModel preferenceModel = Things.Get<IAccountPreferenceModel>();
			bool isTimeMultiplied = preferenceModel.GetBool(EPreferenceKey.DoubleTimeEnabled);
			// Auto-skill is read with a second argument of true, while double-time is read without
			// one.
			bool autoSkillEnabled = preferenceModel.GetBool(EPreferenceKey.AutoSkillEnabled, true);

			IViewPropertiesVO propsVo = new CombatPanelVO(CombatModel.CombatVO.WaveCount, isTimeMultiplied, autoSkillEnabled, canQuitGame);
			UiManager.Show(UiElementNames.COMBAT_PANEL, propsVo);

			// The skip panel is shown only when this flag is set on the task; its button calls
			// OnSkipButton.
			if (canSkipTutorialBattle)
			{
				UiManager.Show(UiElementNames.SKIP_PANEL, new SkipPanelVO(OnSkipButton, "tutorial_skip_button"));
			}

			// The task now waits: currentStatus stays Running until OnCombatPanelReady fires.
			CombatCallbacks.CombatPanelInitializedCallback.AddListener(OnCombatPanelReady);
		}

		private void OnCombatPanelReady()
		{
			// Unsubscribes first so a later panel initialization does not reach this task again.
			CombatCallbacks.CombatPanelInitializedCallback.RemoveListener(OnCombatPanelReady);
			// The tree sees Success on its next OnUpdate.
			currentStatus = TaskStatus.Success;
		}

		private void OnSkipButton()
		{
			CombatCallbacks.WillExitCombatScene.Dispatch();
			Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.BATTLE_TITANS_SKIPPED);
			GoToHomeSignal.Dispatch();
		}

		public override void OnEnd()
		{
			base.OnEnd();
			// Also unsubscribes when the task ends before the panel callback arrives, for example
			// when the tree aborts it.
			CombatCallbacks.CombatPanelInitializedCallback.RemoveListener(OnCombatPanelReady);
		}
	}
}
