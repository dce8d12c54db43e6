/*
 * Sets up the buttons at the end of a combat. It finds five buttons by container name, shows or
 * hides each button's parent according to the CombatEndButtonsPanelVO flags, and wires the click
 * handlers. Home, map and fighting-pit clicks dispatch WillExitCombatScene and GoToHomeSignal,
 * then close the panel. Map and fighting-pit also register a HomeLoaded listener that opens
 * adventure mode or the fighting pit dialog. Replay and next-stage are passed to
 * CostCheckFlowComponent with the stage's entry price; its callback receives the expected cost and
 * dispatches the quick replay or next-stage signal.
 */
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.UserInterface.Widgets;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common
{
	public class CombatEndButtonsPanel : AViewController<CombatEndButtonsPanelVO>
	{
		private UIButton homeButton;
		private UIButton mapButton;
		private UIButton replayButton;
		private UIButton fightingPitButton;
		private UIButton nextStageButton;
		
		private CostCheckFlowComponent quickNextCostFlow;
		private CostCheckFlowComponent replayCostFlow;
		
		private AllianceChatNotificationWidget chatNotificationWidget;
		
		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }

		[Inject]
		public QuickReplayStageSignal QuickReplaySignal { get; set; }
        
		[Inject]
		public QuickNextStageSignal QuickNextStage { get; set; }

		[Inject]
		public GoToHomeSignal GoToHomeSignal { get; set; }
		
		[Inject]
		public ShowAdventureModeSignal ShowAdventureModeSignal { get; set; }

		[Inject]
		public AdventureModeModel AdventureModeModel { get; set; }
		
		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }
		
		public override void Initialize()
		{
			base.Initialize();
			// Buttons are looked up by container name, so these names must match the panel's
			// hierarchy.
			homeButton = GetButtonByContainerName("HomeButton");
			mapButton = GetButtonByContainerName("MapButton");
			replayButton = GetButtonByContainerName("ReplayButton");
			fightingPitButton = GetButtonByContainerName("FightingPitButton");
			nextStageButton = GetButtonByContainerName("NextStageButton");

			// Only these three buttons get direct listeners. Replay and next-stage are connected
			// only through CostCheckFlowComponent.Initialize in ConfigureButtons.
			homeButton.onClick.AddListener(OnBackToHomeClick);
			mapButton.onClick.AddListener(OnBackToMapClick);
			fightingPitButton.onClick.AddListener(OnFightinhPitClick);
			
			ConfigureButtons();
		}
		
		/// <summary>
		/// Removes the three listeners added in Initialize before the base close runs.
		/// </summary>
		public override void Close()
		{
			homeButton.onClick.RemoveListener(OnBackToHomeClick);
			mapButton.onClick.RemoveListener(OnBackToMapClick);
			fightingPitButton.onClick.RemoveListener(OnFightinhPitClick);

			base.Close();
		}

		private void ConfigureButtons()
		{
			// Each toggle acts on the button's parent object, so the whole container is hidden,
			// not just the button.
			fightingPitButton.transform.parent.gameObject.SetActive(Properties.showFightingPitButton);
			nextStageButton.transform.parent.gameObject.SetActive(Properties.showNextStageButton);
			replayButton.transform.parent.gameObject.SetActive(Properties.showReplayButton);
			homeButton.transform.parent.gameObject.SetActive(Properties.showHomeButton);
			mapButton.transform.parent.gameObject.SetActive(Properties.showMapButton);

			if (Properties.showNextStageButton)
			{
				quickNextCostFlow = nextStageButton.gameObject.GetComponent<CostCheckFlowComponent>();
				
				// This is the stage after the last attacked one; if there is none, the next-stage
				// cost flow is not initialized.
				StageAddress stageAddress = AdventureModeModel.GetNextStage(AdventureModeModel.LastAttackedStageAddress);
				if (stageAddress != null)
				{
					StageVO nextStageVO = AdventureModeModel.GetStageVO(stageAddress);
					RectTransform dialogRectTransform = null;
					// The rect transform given to the cost flow is the victory dialog's on a win
					// and the defeat dialog's otherwise.
					if (Properties.isVictory)
					{
						dialogRectTransform = UiManager.GetUIView(UiElementNames.VICTORY_DIALOG).rectTransform();
					}
					else
					{
						dialogRectTransform = UiManager.GetUIView(UiElementNames.DEFEAT_DIALOG).rectTransform();
					}
					quickNextCostFlow.Initialize(new CostVO(nextStageVO.EnterPrice), OnQuickNextAmountEnough, dialogRectTransform);
				}
			}

			if (Properties.showReplayButton)
			{
				replayCostFlow = replayButton.gameObject.GetComponent<CostCheckFlowComponent>();
				
				// Replay uses the last attacked stage itself and is set up only when both the
				// address and its stage VO exist.
				if (AdventureModeModel.LastAttackedStageAddress != null)
				{
					StageVO nextStageVO = AdventureModeModel.GetStageVO(AdventureModeModel.LastAttackedStageAddress);
					if (nextStageVO != null)
					{
						replayCostFlow.Initialize(new CostVO(nextStageVO.EnterPrice), OnQuickReplayAmountEnough, UiManager.GetTopView().rectTransform());
					}
				}
			}
		}
		
		private void OnQuickReplayAmountEnough(Currency expectedHC1cost)
		{
			OnQuickReplayStageClick(expectedHC1cost);
		}
		
		private void OnQuickNextAmountEnough(Currency expectedHC1cost)
		{
			OnQuickNextStageClick(expectedHC1cost);
		}

		private void OnBackToHomeClick()
		{
            CombatCallbacks.WillExitCombatScene.Dispatch();
			
			GoToHomeSignal.Dispatch();
			Close();	
		}

		
		private void OnBackToMapClick()
		{
			CombatCallbacks.WillExitCombatScene.Dispatch();
			
			GoToHomeSignal.Dispatch();
			Close();
			// The handler removes itself on its first call, so each map click opens adventure mode
			// once.
			GeneralCallbacks.HomeLoaded.AddListener(OnHomeLoadedOpenAdventureMode);
		}

		private void OnHomeLoadedOpenAdventureMode()
		{
			GeneralCallbacks.HomeLoaded.RemoveListener(OnHomeLoadedOpenAdventureMode);
			ShowAdventureModeSignal.Dispatch();
		}

		private void OnQuickReplayStageClick(Currency expectedHC1Cost)
		{
			// In every exit path here, WillExitCombatScene is dispatched before the navigation
			// signal.
			CombatCallbacks.WillExitCombatScene.Dispatch();
			QuickReplaySignal.Dispatch(expectedHC1Cost);
			Close();
		}
		
		/// <summary>
		/// Goes to the next stage with a zero Currency, without going through the cost check.
		/// </summary>
		private void OnTutorialContinueQuickNext()
		{
			OnQuickNextStageClick(new Currency(0, 0));
		}
		
		private void OnQuickNextStageClick(Currency expectedHC1Cost)
		{
			CombatCallbacks.WillExitCombatScene.Dispatch();
			QuickNextStage.Dispatch(expectedHC1Cost);
			Close();
		}
		
		private void OnFightinhPitClick()
		{
            CombatCallbacks.WillExitCombatScene.Dispatch();

			GoToHomeSignal.Dispatch();
			Close();	
			// Same one-shot listener as the map button, but it shows the fighting pit dialog with
			// no properties.
			GeneralCallbacks.HomeLoaded.AddListener(OnHomeLoadedOpenFightinhPit);
		}
		
		private void OnHomeLoadedOpenFightinhPit()
		{
			GeneralCallbacks.HomeLoaded.RemoveListener(OnHomeLoadedOpenFightinhPit);
			UiManager.Show(UiElementNames.FIGHTING_PIT_DIALOG, null);
		}
	}
}
