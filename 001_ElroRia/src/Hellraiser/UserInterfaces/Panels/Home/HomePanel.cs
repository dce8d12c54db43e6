/*
 * Drives the home screen's hub buttons and makes sure quest popups appear only when no other
 * dialog is open. Initialize subscribes to quest, special-offer, tutorial and UI-manager events,
 * wires the buttons and then checks the current quest. A completed quest leads to the
 * quest-complete popup. Closing its reward leads to the intro quest popover, and closing that
 * re-checks quest status. Each step that finds dialogs open sets a pending flag, which
 * OnAllDialogClosed acts on later. OnDestroy removes the subscriptions only when Initialize has
 * run, and HomePanelVO carries the home controller into the view.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Panels.Home
{
	using UnityEngine;
	using ElroRia.Hellraiser.Callbacks;
	using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;

	public class HomePanel : ElroRia.RockyCore.UserInterfaces.Views.AViewController<HomePanelVO>
	{
		#region Unity serializables 

		/// <summary>
		/// Parent under which the special offer manager places offer icons, both during Initialize
		/// and for offers added later.
		/// </summary>
		[SerializeField]
		[Header("Special Offers")]
		private UnityEngine.RectTransform specialOfferAnchor;

		#endregion

		#region Variables

		/// <summary>
		/// Hub buttons resolved by container name in SetButtons; they are only set after Initialize
		/// has run.
		/// </summary>
		ElroRia.UserInterface.Widgets.UIButton ShopButton;
		ElroRia.UserInterface.Widgets.UIButton FightingPitButton;
		ElroRia.UserInterface.Widgets.UIButton AdventureMapButton;
		ElroRia.UserInterface.Widgets.UIButton GachaButton;
		#endregion

		#region Injections

		[Inject]
		public ElroRia.Hellraiser.SpecialOffers.SpecialOffersManager SpecialOffersManager { get; set; }

		[Inject]
		public ElroRia.Hellraiser.Quests.Models.ActiveQuestManager ActiveQuestManager { get; set; }

		[Inject]
		public ElroRia.Hellraiser.RewardSystem.Controllers.RewardController RewardController { get; set; }

		[SerializeField]
		[Header("Quests")]
		private UnityEngine.UI.Button questButton = null;

		[SerializeField]
		private GameObject glowQuest = null;

		[SerializeField]
		private GameObject newQuestAvailable = null;

		[SerializeField]
		private GameObject rankingButton = null;

		[Inject]
		public ElroRia.RockyCore.AccountHandling.Models.AccountDataModel AccountModel { get; set; }

		[Inject]
		public ElroRia.RockyCore.MessageHandling.Models.ConnectionModel ConnectionModel { get; set; }

		[Inject]
		public ElroRia.Hellraiser.AdventureMode.Commands.ShowAdventureModeSignal ShowAdventureModeSignal { get; set; }

		[Inject]
		public TutorialCallbacks TutorialCallbacks { get; set; }

		[Inject]
		public ElroRia.Hellraiser.AdventureMode.Models.AdventureModeModel AdventureModeModel { get; set; }

		/// <summary>
		/// Pending flags hold back a popup while other dialogs are open; OnAllDialogClosed shows at
		/// most one per close-all event, and quest-complete goes first.
		/// </summary>
		private bool isPendingQuestComplete = false;
		private bool isPendingNewQuest = false;

		private AllianceHomePanelWidget allianceButton;
		#endregion

		protected override void OnDestroy()
        {
            // The subscriptions are made in Initialize, so they are removed only if it ran; the
            // quest-complete popup this panel may have opened is closed as well.
            if (this.isInitialized)
            {
                UiManager.Close(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.QUEST_COMPLETE_POPUP);
                UiManager.OnCloseAllViews -= OnAllDialogClosed;
                TutorialCallbacks.OpenQuestPopoupAfterBattleOfTitans.RemoveListener(OnBattleOfTitansDone);
                this.SpecialOffersManager.OnSpecialOfferAdded.RemoveListener(OnSpecialOfferAdded);
                this.ActiveQuestManager.onQuestCompleted.RemoveListener(OnQuestComplete);
                this.ActiveQuestManager.onChainCompleted.RemoveListener(OnChainComplete);
            }

            base.OnDestroy();
        }


		protected override void Awake()
		{
			base.Awake();
			// With null bar information, the status bar's SetDisplayingInformations returns early
			// and leaves the bar unchanged if this view is ever passed to it.
			this.BarDisplayInformation = null;
		}

		private void OnSpecialOfferAdded(ElroRia.Hellraiser.SpecialOffers.ASpecialOffer specialOffer)
		{
			// Handles offers that arrive after Initialize; offers that exist at Initialize are
			// placed by InitIcons.
			this.SpecialOffersManager.InitIcon(specialOffer, specialOfferAnchor);
		}

		public override void Initialize()
		{
			// Reset so that no popup held back by an earlier initialization fires on the next
			// close-all event.
			this.isPendingQuestComplete = false;
			this.isPendingNewQuest = false;

			TutorialCallbacks.OpenQuestPopoupAfterBattleOfTitans.AddListener(OnBattleOfTitansDone);

			SpecialOffersManager.OnSpecialOfferAdded.AddListener(OnSpecialOfferAdded);
			SpecialOffersManager.InitIcons(specialOfferAnchor);

			this.ActiveQuestManager.onQuestCompleted.AddListener(OnQuestComplete);
			this.ActiveQuestManager.onChainCompleted.AddListener(OnChainComplete);
			// Held-back popups are shown only when this event fires, so the pending flags depend
			// on this subscription.
			UiManager.OnCloseAllViews += OnAllDialogClosed;
			// Default accounts get no ranking button; OnFightingPitClick applies the same rule.
			rankingButton.SetActive(!AccountModel.AccountDataVo.IsDefaultAccount);

			allianceButton = this.GetWidgetInstance<AllianceHomePanelWidget>();
			allianceButton.Initialize(AccountModel, UiManager, ActiveQuestManager);

			SetButtons();

			// The visibility check keeps the maintenance overlay from being shown twice.
			if (ConnectionModel.IsShutdownInProgress && !UiManager.IsVisible(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY))
			{
				UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY);
			}

			// Runs last because it may open the quest-complete popup, which relies on the
			// subscriptions above.
			CheckQuestStatus();
		}

		private void OnAllDialogClosed()
		{
			// Quest-complete takes priority; the new-quest popover then follows through the
			// reward-close callback, not through this else branch.
			if (this.isPendingQuestComplete)
			{
				ShowQuestComplete();
			}
			else if (this.isPendingNewQuest)
			{
				OpenQuestPopOver();
			}
		}

		private void CheckQuestStatus()
		{
			ElroRia.Hellraiser.Quests.Models.ActiveQuestVO activeQuestVO = this.ActiveQuestManager.GetCurrentActiveQuest();

			if (activeQuestVO == null)
			{
				Debug.LogWarning("Current active quest is not available");
			}

			// Example: opening the panel with a finished quest and no dialogs open shows the
			// quest-complete popup at once and sets the preference to true, so the read below then
			// shows the new-quest marker.
			if (activeQuestVO != null
				&& activeQuestVO.IsComplete())
			{
				OnQuestComplete(activeQuestVO);
			}

			// Hide entire quest button if quests not available
			this.questButton.gameObject.SetActive(activeQuestVO != null);
			// The marker comes from the account preference, with a default of false;
			// ShowQuestComplete sets it and OpenQuestPopOver clears it.
			var accountPreferenceModel = ElroRia.Hellraiser.Common.DataProviders.Things.Get<ElroRia.RockyCore.Preferences.Model.IAccountPreferenceModel>();
			this.newQuestAvailable.SetActive(accountPreferenceModel.GetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsNewQuestAvailable, false));
		}

		/// <summary>
		/// Quest and chain completion take the same path; the passed quest is ignored and
		/// ShowQuestComplete reads the current one again.
		/// </summary>
		private void OnQuestComplete(ElroRia.Hellraiser.Quests.Models.ActiveQuestVO activeQuestVO)
		{
			TryToShowQuestComplete();
		}

		private void OnChainComplete(ElroRia.Hellraiser.Quests.Models.ActiveQuestVO activeQuestVO)
		{
			TryToShowQuestComplete();
		}

		/// <summary>
		/// Opens the popover immediately, without the pending check that TryOpenQuestPopOver uses.
		/// </summary>
		private void OnBattleOfTitansDone()
		{
			OpenQuestPopOver();
		}

		private void TryToShowQuestComplete()
		{
			// Set before the check so that, if dialogs are open, OnAllDialogClosed picks it up
			// later.
			this.isPendingQuestComplete = true;

			// A dialog may already be open, so try to wait for all to be closed before opening the next one
			if (UiManager.DialogsAndPoupsCount <= 0)
			{
				ShowQuestComplete();
			}
		}

		private void ShowQuestComplete()
		{
			// Cleared first so that a later close-all event cannot show the popup a second time.
			this.isPendingQuestComplete = false;
			var activeQuestVO = this.ActiveQuestManager.GetCurrentActiveQuest();

			if (activeQuestVO == null)
			{
				return;
			}

			// Show new quest glow
			this.newQuestAvailable.SetActive(true);

			// Stores the marker in preferences so that CheckQuestStatus can restore it.
			var accountPreferenceModel = ElroRia.Hellraiser.Common.DataProviders.Things.Get<ElroRia.RockyCore.Preferences.Model.IAccountPreferenceModel>();
			accountPreferenceModel.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsNewQuestAvailable, true);

			// Registered whether or not the popup is suppressed below, so a reward close still
			// moves on to the new-quest popover.
			this.RewardController.SetOnceActionOnRewardClose(this.OnQuestCompleteClosed);

            // One-shot: the flag is consumed only here, after a non-null quest is found, and skips
            // exactly one popup.
            if (suppressQuestCompletePopupOnce)
            {
                suppressQuestCompletePopupOnce = false;
            }
            else
            {
			    UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.QUEST_COMPLETE_POPUP, new ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs.QuestCompletePopupVO(activeQuestVO, null));
			}
		}

		/// <summary>
		/// Chains the new-quest popover after the reward closes, waiting for other dialogs in the
		/// same way the complete popup does.
		/// </summary>
		private void OnQuestCompleteClosed()
		{
			TryOpenQuestPopOver();
		}

		public void OnCharMgmtClick()
		{
			UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.CHARACTER_MANAGEMENT_DIALOG, 
				new ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog.CharacterManagementDialogVO(null));
		}

		public void OnAdventureMapClick()
		{
			ShowAdventureModeSignal.Dispatch();
		}

		public void OnFightingPitClick()
		{
			// Default accounts cannot open PvP ranking, so the click does nothing for them.
			if (!AccountModel.AccountDataVo.IsDefaultAccount)
			{
				UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.PVP_RANKING_DIALOG,
				new ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog.PvpRankingDialogVO(ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog.EPvpRankingTab.MyRanking));
			}
		}

		public void OnShopClick()
		{
			UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.SHOP_DIALOG,
				new ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog.ShopDialogVO(0, 1));
		}

		public void OnLeaderboardClick()
		{
			UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.LEADERBOARD_DIALOG, new ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog.LeaderboardDialogVO(ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog.ELeadboardTab.Alliance));
		}

		public void OnQuestsClick()
		{
			OpenQuestPopOver();
		}

		/// <summary>
		/// Same waiting pattern as TryToShowQuestComplete, using isPendingNewQuest.
		/// </summary>
		private void TryOpenQuestPopOver()
		{
			this.isPendingNewQuest = true;

			// A dialog may already be open, so try to wait for all to be closed before opening the next one
			if (UiManager.DialogsAndPoupsCount <= 0)
			{
				OpenQuestPopOver();
			}
		}

		private void OpenQuestPopOver()
		{
			// Cleared even when no quest exists, so the request is dropped rather than retried.
			this.isPendingNewQuest = false;

			var activeQuestVO = this.ActiveQuestManager.GetCurrentActiveQuest();

			if (activeQuestVO != null)
			{
				// If the dialog creation took so long that this view already got killed, quit here!
				if (!this)
				{
					return;
				}
				
                // The glow stays on while the popover is open; OnQuestPopOverClosed turns it off.
                glowQuest.SetActive(true);
				// Opening the popover counts as seeing the new quest, so the marker and its
				// preference are both cleared.
				this.newQuestAvailable.SetActive(false);

				var accountPreferenceModel = ElroRia.Hellraiser.Common.DataProviders.Things.Get<ElroRia.RockyCore.Preferences.Model.IAccountPreferenceModel>();
				accountPreferenceModel.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsNewQuestAvailable, false);

				UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.INTRO_QUEST_POPUP, new ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs.IntroQuestPopupVO(activeQuestVO, this.OnQuestPopOverClosed));
			}
			else
			{
				// With no quest there is nothing to open, so the quest button is hidden.
				this.questButton.gameObject.SetActive(false);
			}
		}

		private void OnQuestPopOverClosed()
		{
			this.glowQuest.SetActive(false);
			// Refreshes the button and the marker; if the current quest is still complete, this
			// starts the quest-complete flow again.
			CheckQuestStatus();
		}

		public void OnGachaClick()
		{
			// Gacha stays closed until the last tutorial stage of adventure mode is defeated;
			// before that, the click does nothing.
			if (AdventureModeModel.IsStageDefeated(ElroRia.Hellraiser.AdventureMode.Models.AdventureModeModel.LastTutorialStage))
			{
				UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.GACHA_DIALOG);
			}
		}

		/// <summary>
		/// Set by SuppressQuestCompletedPopupOnce and consumed by ShowQuestComplete.
		/// </summary>
		bool suppressQuestCompletePopupOnce = false;
		public void SuppressQuestCompletedPopupOnce()
		{
			this.suppressQuestCompletePopupOnce = true;
		}

		private void SetButtons()
		{
			// Buttons are looked up by container name, so these strings must match the container
			// names in the panel's hierarchy.
			ShopButton = GetButtonByContainerName("ShopButton");
			this.ShopButton.onClick.AddListener(delegate { OnShopClick(); });
			FightingPitButton = GetButtonByContainerName("FightingPitButton");
			this.FightingPitButton.onClick.AddListener(delegate { OnFightingPitClick(); });
			AdventureMapButton = GetButtonByContainerName("AdventureMapButton");
			this.AdventureMapButton.onClick.AddListener(delegate { OnAdventureMapClick(); });
			GachaButton = GetButtonByContainerName("GachaButton");
			this.GachaButton.onClick.AddListener(delegate { OnGachaClick(); });
		}
	}

	/// <summary>
	/// View properties carrying the home controller; the setter is private, so the controller is
	/// fixed at construction.
	/// </summary>
	public class HomePanelVO : ElroRia.RockyCore.UserInterfaces.VOs.IViewPropertiesVO
	{
		//--------------------------------------------------------------------------
		public HomePanelVO(ElroRia.Hellraiser.Home.Controllers.HomeController homeController)
		{
			this.HomeController = homeController;
		}

		//--------------------------------------------------------------------------
		public ElroRia.Hellraiser.Home.Controllers.HomeController HomeController { get; private set; }
	}
}
