/*
 * Runs the PvP ranking dialog, which shows a player info panel above four tabs: alliance, my
 * ranking, top players and rewards. Each tab is handed the injected signal it uses to ask the
 * server for its data. Initialize builds and wires the widgets, fires the division-values and
 * own-status requests, opens the tab named in the view properties, and then subscribes to account,
 * PvP and collection-map callbacks. Each status success refreshes the info panel and may move to
 * the rewards tab, and clicking a rank entry fetches a profile or collection map whose callbacks
 * open the next dialog. Leaving the alliance sets a flag that OnEnable consumes to lock the
 * alliance tab and refresh the current one.
 */
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Net.Generated;
using AllianceCommon = ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.PvpRanking.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    public class PvpRankingDialog : AViewController<PvpRankingDialogVO>
    {
		#region Dependency injection

		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

		[Inject]
		public DivisionBalancingModel DivisionBalancingModel { get; set; }

		[Inject]
		public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		[Inject]
		public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

		[Inject]
		public PvpRankingGetAllianceRankingPreServerSignal PvpRankingGetAllianceRankingPreServerSignal { get; set; }

        [Inject]
        public PvpRankingGetMyRankingPreServerSignal PvpRankingGetMyRankingPreServerSignal { get; set; }

        [Inject]
        public PvpRankingGetTopPlayersPreServerSignal PvpRankingGetTopPlayersPreServerSignal { get; set; }

        [Inject]
        public PvpRankingGetMyPvpStatusPreServerSignal PvpRankingGetMyPvpStatusPreServerSignal { get; set; }

        [Inject]
        public PvpRankingUpdateDivisionValuesPreServerSignal PvpRankingUpdateDivisionValuesPreServerSignal { get; set; }

        [Inject]
        public TimeCallbacks TimerCallbacks { get; set; }

		#endregion

		#region UI components, Widgets and stuff
		/// <summary>
		/// Looked up once in Initialize; the callback handlers subscribed there use them from then
		/// on.
		/// </summary>
		TabbedContentWidgetController tabbedContentWidgetController;
        PvpRankingAllianceTabbedWidget allianceTabbedWidget;
        PvpRankingMyRankingTabbedWidget myRankingTabbedWidget;
        PvpRankingRewardsTabbedWidget rewardsTabbedWidget;
        PvpRankingTopPlayersTabbedWidget topPlayersTabbedWidget;
        PvpRankingPlayerInfoWidget playerInfoWidget;

		#endregion

		/// <summary>
		/// Set by OnAllianceLeft and cleared by OnEnable, so the tab refresh after leaving waits
		/// until the dialog is next enabled.
		/// </summary>
		bool needUpdateAfterAllianceLeft;

        public override void Initialize ()
        {
			// The info panel gets the UI manager and timer callbacks now, but its data only later
			// in GetMyRankingSuccess, once the status request is answered.
			playerInfoWidget = GetWidgetInstance<PvpRankingPlayerInfoWidget>();
            playerInfoWidget.Initialize(UiManager, TimerCallbacks);

            tabbedContentWidgetController = GetWidgetInstance<TabbedContentWidgetController> ();
            allianceTabbedWidget = tabbedContentWidgetController.GetWidgetInstance<PvpRankingAllianceTabbedWidget>();
            // The three ranking tabs share one setup: the click handler for rank rows and the
            // player's own ID, then the signal that requests that tab's list.
            allianceTabbedWidget.Initialize(UiManager, PvPCallbacks, OnClickRankEntry, AccountDataModel.ID);
			allianceTabbedWidget.SetServerCall(PvpRankingGetAllianceRankingPreServerSignal);

            myRankingTabbedWidget = tabbedContentWidgetController.GetWidgetInstance<PvpRankingMyRankingTabbedWidget>();
            myRankingTabbedWidget.Initialize(UiManager, PvPCallbacks, OnClickRankEntry, AccountDataModel.ID);
			myRankingTabbedWidget.SetServerCall(PvpRankingGetMyRankingPreServerSignal);

			topPlayersTabbedWidget = tabbedContentWidgetController.GetWidgetInstance<PvpRankingTopPlayersTabbedWidget>();
			topPlayersTabbedWidget.Initialize(UiManager, PvPCallbacks, OnClickRankEntry, AccountDataModel.ID);
			topPlayersTabbedWidget.SetServerCall(PvpRankingGetTopPlayersPreServerSignal);

			rewardsTabbedWidget = tabbedContentWidgetController.GetWidgetInstance<PvpRankingRewardsTabbedWidget>();
			rewardsTabbedWidget.Initialize(DivisionBalancingModel, LootGatchaBalancingModel, ActorsBalancingModel, EquipmentBalancingModel,
                                           PvpRankingUpdateDivisionValuesPreServerSignal, PvPCallbacks, AccountDataModel.PvpRankingModel);
            // Division values are requested right after the rewards tab is set up, whichever tab
            // ends up open.
            PvpRankingUpdateDivisionValuesPreServerSignal.Dispatch();

			// Runs before any tab is opened, so the alliance tab is already locked and dimmed for
			// players who are not members.
			SetMyClanTab();

			// Asks for the player's own PvP status; the answer is handled by GetMyRankingSuccess
			// or GetMyRankingFailed, which AddListeners subscribes.
			RequestMyPvPStatus();

			// Opens the requested tab and starts only that tab's request; a TabToOpen outside
			// these four cases leaves the tab selection unchanged and requests nothing.
			switch ( Properties.TabToOpen )
			{
				case EPvpRankingTab.Alliance:
					tabbedContentWidgetController.SwitchToWidget(allianceTabbedWidget);
                    allianceTabbedWidget.RequestRank();
					break;
				case EPvpRankingTab.MyRanking:
					tabbedContentWidgetController.SwitchToWidget(myRankingTabbedWidget);
                    myRankingTabbedWidget.RequestRank();
					break;
				case EPvpRankingTab.Rewards:
					tabbedContentWidgetController.SwitchToWidget(rewardsTabbedWidget);
                    rewardsTabbedWidget.RequestDivisionInfo();
					break;
				case EPvpRankingTab.TopPlayers:
					tabbedContentWidgetController.SwitchToWidget(topPlayersTabbedWidget);
                    topPlayersTabbedWidget.RequestRank();
					break;
			}

			AddListeners();
        }

		/// <summary>
		/// Every subscription here has a matching removal in RemoveAllListeners, which OnDestroy
		/// calls, so a new subscription must be added to both.
		/// </summary>
		private void AddListeners()
		{
			AccountDataModel.PvpRankingModel.OnSeasonStateChanged += OnSeasonStateChanged;
			AccountCallbacks.GetPlayerProfilesSuccessCallback.AddListener(OnPlayerProfileRecieveSuccess);
			AccountCallbacks.GetPlayerProfilesFailCallback.AddListener(OnPlayerProfileReceivedFail);
            CollectionMapCallbacks.GetCollectionMapVisitorSuccess.AddListener(OnGetCollectionMapSuccess );
			CollectionMapCallbacks.GetCollectionMapVisitorFail.AddListener( OnGetCollectionMapFailed );
			PvPCallbacks.OnPvpRankingGetCurrentStatusSuccessCallback.AddListener(GetMyRankingSuccess);
			PvPCallbacks.OnPvpRankingGetCurrentStatusFailCallback.AddListener(GetMyRankingFailed);
			AccountCallbacks.OnLeaveAllianceSuccessCallback.AddListener(OnAllianceLeft);
		}

		private void RemoveAllListeners()
		{
			AccountDataModel.PvpRankingModel.OnSeasonStateChanged -= OnSeasonStateChanged;
			AccountCallbacks.GetPlayerProfilesSuccessCallback.RemoveListener(OnPlayerProfileRecieveSuccess);
			AccountCallbacks.GetPlayerProfilesFailCallback.RemoveListener(OnPlayerProfileReceivedFail);
			CollectionMapCallbacks.GetCollectionMapVisitorSuccess.RemoveListener(OnGetCollectionMapSuccess);
			CollectionMapCallbacks.GetCollectionMapVisitorFail.RemoveListener(OnGetCollectionMapFailed);
			PvPCallbacks.OnPvpRankingGetCurrentStatusSuccessCallback.RemoveListener(GetMyRankingSuccess);
			PvPCallbacks.OnPvpRankingGetCurrentStatusFailCallback.RemoveListener(GetMyRankingFailed);
			AccountCallbacks.OnLeaveAllianceSuccessCallback.RemoveListener(OnAllianceLeft);
		}

		/// <summary>
		/// Called after each successful status response. In preseason it always jumps to the
		/// rewards tab. Otherwise it compares the current season ID with the one stored in account
		/// preferences (-1 when none is stored). When they differ, it stores the new ID and jumps
		/// to rewards, so rewards open by themselves once per new season. Example: stored 4 and
		/// current 5 stores 5 and switches; the next response finds 5 equal to 5 and leaves the tab
		/// alone.
		/// </summary>
		private void SelectStartupTab()
		{
            if ( AccountDataModel.PvpRankingModel.SeasonState == EPvPSeasonStates.PreSeason )
            {
                tabbedContentWidgetController.SwitchToWidget(rewardsTabbedWidget);
            }
            else
            {
                var latestSeasonId = AccountDataModel.PvpRankingModel.SeasonId;
                var lastSeasonPreference = Things.Get<IAccountPreferenceModel>();
                var lastSeasonId = lastSeasonPreference.GetInt(EPreferenceKey.LastPlayedPvPSeasonId, -1);

                if ( latestSeasonId != lastSeasonId )
                {
                    lastSeasonPreference.SetIntWithSync(EPreferenceKey.LastPlayedPvPSeasonId, latestSeasonId);
                    tabbedContentWidgetController.SwitchToWidget(rewardsTabbedWidget);
                }
            }
		}

		/// <summary>
		/// Enables the alliance tab only for alliance members. For others it also multiplies the
		/// tab label's alpha by 0.33, so an opaque label goes from 1.0 to 0.33; the label is only
		/// touched if a TextMeshPro child is found.
		/// </summary>
		private void SetMyClanTab()
		{
			bool isInAlliance = AccountDataModel.AllianceModel.Status == AllianceCommon.AllianceMemberStatus.member;
			tabbedContentWidgetController.SetTabAccess(allianceTabbedWidget, isInAlliance);

			if ( !isInAlliance )
			{
				var tabButtonLabel = allianceTabbedWidget.MyButtonInstance.GetComponentInChildren<TMPro.TextMeshProUGUI>();

				if ( tabButtonLabel )
				{
					var color = tabButtonLabel.color;
					color.a *= 0.33f;

					tabButtonLabel.color = color;
				}
			}
		}

		/// <summary>
		/// Only re-requests the own status here; the tab switch and re-locking wait for OnEnable
		/// through the flag.
		/// </summary>
		private void OnAllianceLeft()
		{
			needUpdateAfterAllianceLeft = true;

			RequestMyPvPStatus();
		}

		/// <summary>
		/// Unity calls this whenever the dialog's object becomes enabled; it does work only while
		/// an alliance departure is pending.
		/// </summary>
		public void OnEnable()
		{
			if ( needUpdateAfterAllianceLeft )
			{
				// The alliance tab no longer applies after leaving, so its view is replaced by the
				// my-ranking tab; any other ranking tab reloads its list instead.
				if ( tabbedContentWidgetController.CurrentlyDisplayedContent == allianceTabbedWidget )
				{
					tabbedContentWidgetController.SwitchToWidget(myRankingTabbedWidget);
				}
				else
				{
					PvpRankingBaseTabbedWidget tabbedWidget = tabbedContentWidgetController.CurrentlyDisplayedContent as PvpRankingBaseTabbedWidget;
					if ( tabbedWidget != null )
					{
						tabbedWidget.RequestRank();
					}
				}

				// Re-evaluates membership so the alliance tab gets locked and its label dimmed.
				SetMyClanTab();

				needUpdateAfterAllianceLeft = false;
			}
		}

		private void RequestMyPvPStatus()
		{
			PvpRankingGetMyPvpStatusPreServerSignal.Dispatch();
		}

		/// <summary>
		/// Clicking one's own row requests the own profile with a null argument, and its success
		/// opens the collection map dialog with false. Any other row requests that player's visitor
		/// collection map, and its success opens the same dialog with true. A failure on either
		/// path shows the error popup.
		/// </summary>
		private void OnClickRankEntry(Net.Generated.UUID uuid)
		{
			if ( Net.VOs.UUID.AreEqual(AccountDataModel.ID, uuid) )
			{
				SendProtoNetMessageSignal.Dispatch(Hellraiser.Account.Commands.GetPlayerProfileServerCommand.CreateRequest(null));
			}
			else
			{
				SendProtoNetMessageSignal.Dispatch(Hellraiser.CollectionMap.Commands.GetVisitorCollectionMapServerCommand.CreateRequest(new Net.VOs.UUID(uuid)));
			}
		}

		private void OnGetCollectionMapFailed( ErrorCodes error )
        {
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
        }

        private void OnGetCollectionMapSuccess ()
        {
			UiManager.Show(UiElementNames.COLLECTION_MAP_DIALOG, new CollectionMapDialogVO(true));
        }

		private void OnPlayerProfileRecieveSuccess()
		{
			UiManager.Show(UiElementNames.COLLECTION_MAP_DIALOG, new CollectionMapDialogVO(false));
		}

		private void OnPlayerProfileReceivedFail(ErrorCodes error)
		{
			UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
		}
			
        private void GetMyRankingSuccess()
		{
			playerInfoWidget.SetData(AccountDataModel.PvpRankingModel);
			SelectStartupTab();
        }

        private void GetMyRankingFailed(ErrorCodes error)
        {
			UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
        }

		/// <summary>
		/// Listeners are removed before the base teardown so the callbacks and the ranking model
		/// stop calling into a destroyed dialog.
		/// </summary>
		protected override void OnDestroy()
		{
			RemoveAllListeners();

			base.OnDestroy();
		}

		/// <summary>
		/// A season state change refreshes the own status, and through it the info panel and
		/// startup tab. It also reloads the current tab if that tab is a ranking list; other tabs
		/// are left as they are.
		/// </summary>
		private void OnSeasonStateChanged()
		{
			RequestMyPvPStatus();

			if ( tabbedContentWidgetController.CurrentlyDisplayedContent is PvpRankingBaseTabbedWidget )
			{
				((PvpRankingBaseTabbedWidget)tabbedContentWidgetController.CurrentlyDisplayedContent).RequestRank();
			}
		}
	}
}
