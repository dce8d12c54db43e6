/*
 * Builds a two-tab leaderboard dialog, one tab for player infamy and one for alliances, and opens
 * the tab named in its opening properties. Initialize takes both tab widgets from the tabbed
 * content widget, gives each its row-click handler and the services it needs, and hooks focus
 * events that point the help book at the matching panel. A row click sends a server request.
 * Before sending, the handler subscribes a success and a failure listener. Whichever answer
 * arrives removes both listeners, then opens the alliance info dialog, a collection map dialog or
 * an error popup. Close unhooks the focus handlers that Initialize added.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Leaderboard.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    /// <summary>
    /// The generic argument makes Properties a LeaderboardDialogVO, so Properties.TabToOpen picks
    /// the starting tab and, for alliances, the season.
    /// </summary>
    public class LeaderboardDialog : ElroRia.RockyCore.UserInterfaces.Views.AViewController<LeaderboardDialogVO>
    {
        /// <summary>
        /// LeaderboardDialog
        /// Whoever opens the Leaderboard Dialog has to supply ELeadboardTab.Infamy, ELeadboardTab.Alliance or ELeadboardTab.AlliancePreviousSeason in the custom
        /// View Properties Object as Dialog opening parameters. The Dialog will open immediately with the corresponding Tab Open.
        /// </summary>

        #region Fields
        private LeaderboardInfamyTabbedWidget leaderboardInfamyTabbedWidget;
        private LeaderboardAllianceTabbedWidget _leaderboardAllianceTabbedWidget;
        #endregion Fields

        #region Methods

        public LeaderboardDialog() { }

        /// <summary>
        /// Initialize and the click handlers read the injected members below, so each must be set
        /// before Initialize is called.
        /// </summary>
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public SpecialOffersModel SpecialOffersModel { get; set; }

        [Inject]
        public LeaderboardRequestPreServerSignal LeaderboardRequestPreServerSignal { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        public override void Initialize()
        {
            TabbedContentWidgetController tabs = GetWidgetInstance<TabbedContentWidgetController>();

            leaderboardInfamyTabbedWidget = tabs.GetWidgetInstance<LeaderboardInfamyTabbedWidget>();
            // The infamy tab gets the player's own account ID and OnInfamyLeaderboardEntryClick,
            // which decides between the own-profile and the visitor-map requests.
            leaderboardInfamyTabbedWidget.Initialize(AccountDataModel.ID, OnInfamyLeaderboardEntryClick, GeneralCallbacks, LeaderboardRequestPreServerSignal);
            leaderboardInfamyTabbedWidget.OnGetFocus += SetHelpBookInfamy;

            IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
            // The flag is true only when the join-alliance advisor has been shown and the
            // alliance-ranking advisor has not; both keys default to false, so an account with
            // neither key stored yields false.
            bool allianceRankingHintNotTriggered = accountPreferenceModel.GetBool(EPreferenceKey.IsAdvisorJoinAlliance_Displayed, false) && !accountPreferenceModel.GetBool(EPreferenceKey.IsAdvisorAllianceRanking_Displayed, false);

            _leaderboardAllianceTabbedWidget = tabs.GetWidgetInstance<LeaderboardAllianceTabbedWidget>();
            // Only AlliancePreviousSeason selects PreviousSeason; Alliance and Infamy both pass
            // CurrentSeason.
            _leaderboardAllianceTabbedWidget.Initialize(OnAllianceLeaderboardEntryClick, AccountCallbacks, SendProtoNetMessageSignal, AccountDataModel.AllianceModel, SpecialOffersModel, UiManager, allianceRankingHintNotTriggered, Properties.TabToOpen == ELeadboardTab.AlliancePreviousSeason ? ESeason.PreviousSeason : ESeason.CurrentSeason);
            _leaderboardAllianceTabbedWidget.OnGetFocus += SetHelpBookClanRanking;

            // Turning a tab's toggle on selects it; only the Infamy case also requests data here,
            // while the two alliance cases differ only in the season chosen above. A value
            // matching no case leaves every toggle as it was.
            switch (Properties.TabToOpen)
            {
                case ELeadboardTab.Alliance:
                    {
                        _leaderboardAllianceTabbedWidget.MyButtonInstance.isOn = true;
                        break;
                    }
                case ELeadboardTab.Infamy:
                    {
                        leaderboardInfamyTabbedWidget.MyButtonInstance.isOn = true;
                        leaderboardInfamyTabbedWidget.RequestLeaderboard();
                        break;
                    }
                case ELeadboardTab.AlliancePreviousSeason:
                    {
                        _leaderboardAllianceTabbedWidget.MyButtonInstance.isOn = true;
                        break;
                    }
            }

            TrackReady();
        }

        private void SetHelpBookClanRanking()
        {
            BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Clans_ClanRanking;
        }

        private void SetHelpBookInfamy()
        {
            BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Clans_PlayerRanking;
        }

        /// <summary>
        /// The start and stop calls use the same key, so tracking covers the time this object is
        /// enabled.
        /// </summary>
        private void OnEnable()
        {
            Things.Get<TrackingManager>().StartPerformanceTracking("LEADERBOARD_DIALOG");
        }

        private void OnDisable()
        {
            Things.Get<TrackingManager>().StopPerformanceTracking("LEADERBOARD_DIALOG");
        }

        /// <summary>
        /// The player's own alliance opens from local AllianceBasicData with no server round trip;
        /// when DataBaseID is null, because the player has no alliance, every click goes to the
        /// server.
        /// </summary>
        private void OnAllianceLeaderboardEntryClick(UUID allianceUUID, string AllianceName)
        {
            UUID myAllliance = AccountDataModel.AllianceModel.DataBaseID;
            if (myAllliance != null && allianceUUID.Equals(myAllliance))
            {
                UiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG, new AllianceInfoDialogVO(AccountDataModel.AllianceModel.AllianceBasicData, EAllianceInfoClickSource.AllianceLeaderboard));
            }
            else
            {
                // Both listeners are added before the request is dispatched, so each outcome
                // handler can remove the pair whichever one fires.
                AccountCallbacks.OnGetAllianceInfoSuccessCallback.AddListener(OnAllianceInfoLoaded);
                AccountCallbacks.OnGetAllianceInfoFailureCallback.AddListener(OnAllianceInfoFailed);

                SendProtoNetMessageSignal.Dispatch(GetAllianceInfoServerCommand.CreateRequest(allianceUUID));
            }
        }

        /// <summary>
        /// Removes both listeners so a later response cannot fire this dialog's handlers again,
        /// then shows the error code in a popup.
        /// </summary>
        private void OnAllianceInfoFailed(ErrorCodes error)
        {
            AccountCallbacks.OnGetAllianceInfoSuccessCallback.RemoveListener(OnAllianceInfoLoaded);
            AccountCallbacks.OnGetAllianceInfoFailureCallback.RemoveListener(OnAllianceInfoFailed);

            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error, null));
        }

        /// <summary>
        /// Same clean-up as the failure path, then opens the info dialog with the data the server
        /// sent.
        /// </summary>
        private void OnAllianceInfoLoaded(AllianceBasicDataVO allianceBasicDataVo)
        {
            AccountCallbacks.OnGetAllianceInfoSuccessCallback.RemoveListener(OnAllianceInfoLoaded);
            AccountCallbacks.OnGetAllianceInfoFailureCallback.RemoveListener(OnAllianceInfoFailed);

            UiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG, new AllianceInfoDialogVO(allianceBasicDataVo, EAllianceInfoClickSource.AllianceLeaderboard));
        }

        /// <summary>
        /// Own row: requests the player's own profile by passing null, then opens the collection
        /// map with false. Any other row: requests that account's visitor collection map and opens
        /// it with true.
        /// </summary>
        private void OnInfamyLeaderboardEntryClick(UUID entryAccountId, string playerName)
        {
            // Clicked on our own entry?
            if(AccountDataModel.ID.Equals(entryAccountId))
            {
                AccountCallbacks.GetPlayerProfilesSuccessCallback.AddListener(OnPlayerProfileRecieveSuccess);
                AccountCallbacks.GetPlayerProfilesFailCallback.AddListener(OnPlayerProfileReceivedFail);
                //request own collection map
                SendProtoNetMessageSignal.Dispatch(GetPlayerProfileServerCommand.CreateRequest(null));
                return;
            }

            CollectionMapCallbacks.GetCollectionMapVisitorSuccess.AddListener(OnCollectionMapReceivedSuccess);
            CollectionMapCallbacks.GetCollectionMapVisitorFail.AddListener(OnCollectionMapReceivedFailed);
            // Other Player Clicked
            SendProtoNetMessageSignal.Dispatch(GetVisitorCollectionMapServerCommand.CreateRequest(entryAccountId));
        }

        private void OnCollectionMapReceivedSuccess()
        {
            CollectionMapCallbacks.GetCollectionMapVisitorSuccess.RemoveListener(OnCollectionMapReceivedSuccess);
            CollectionMapCallbacks.GetCollectionMapVisitorFail.RemoveListener(OnCollectionMapReceivedFailed);

            UiManager.Show(UiElementNames.COLLECTION_MAP_DIALOG, new CollectionMapDialogVO( true ));
        }

        /// <summary>
        /// Mirrors OnCollectionMapReceivedSuccess: both listeners go before the error popup shows.
        /// </summary>
        private void OnCollectionMapReceivedFailed(ErrorCodes error)
        {
            CollectionMapCallbacks.GetCollectionMapVisitorSuccess.RemoveListener(OnCollectionMapReceivedSuccess);
            CollectionMapCallbacks.GetCollectionMapVisitorFail.RemoveListener(OnCollectionMapReceivedFailed);

            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error, null));
        }

        private void OnPlayerProfileRecieveSuccess()
        {
            AccountCallbacks.GetPlayerProfilesSuccessCallback.RemoveListener(OnPlayerProfileRecieveSuccess);
            AccountCallbacks.GetPlayerProfilesFailCallback.RemoveListener(OnPlayerProfileReceivedFail);

            // Open Own Collection Map
            UiManager.Show(UiElementNames.COLLECTION_MAP_DIALOG, new CollectionMapDialogVO( false));
        }

        /// <summary>
        /// Same pattern for the own-profile request: remove both listeners, then show the error.
        /// </summary>
        private void OnPlayerProfileReceivedFail(ErrorCodes error)
        {
            AccountCallbacks.GetPlayerProfilesSuccessCallback.RemoveListener(OnPlayerProfileRecieveSuccess);
            AccountCallbacks.GetPlayerProfilesFailCallback.RemoveListener(OnPlayerProfileReceivedFail);

            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error, null));
        }

        /// <summary>
        /// Handlers are removed before base.Close so the widgets no longer call into this dialog
        /// once it is closed.
        /// </summary>
        public override void Close()
        {
            _leaderboardAllianceTabbedWidget.OnGetFocus -= SetHelpBookClanRanking;
            leaderboardInfamyTabbedWidget.OnGetFocus -= SetHelpBookInfamy;
            base.Close();
        }

        #endregion Methods
    }
}
