/*
 * Fills a recycling scroll list with the alliances the server recommends for the current language.
 * Initialize stores the services and prepares the list. Each time the tab gets focus, the rows are
 * cleared, the loading marker is shown, the reply handlers are attached and the request is sent. A
 * success copies the result and refreshes the list, which reads its rows back through the content
 * filler methods. A failure logs the error code and shows the empty marker. The handlers are
 * removed on either reply and when focus is lost.
 */
using System.Collections.Generic;

using UnityEngine;

using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    /// <summary>
    /// Tab that lists the alliances the server recommends for the player's language. The list is
    /// requested each time the tab gets focus. Clicking a row opens the alliance info dialog.
    /// </summary>
    public class AllianceProposalsWidget : TabbedContentWidget, IContentFiller
    {
        [SerializeField]
        private ListScrollRect proposalsList = null;

        [SerializeField]
        private GameObject proposalEntryPrefab = null;

        [SerializeField]
        private GameObject emptyResultGameObject = null;

        [SerializeField]
        private GameObject loadingResultGameObject = null;

        private AccountCallbacks accountCallbacks;
        private SendProtoNetMessageSignal sendProtoNetMessageSignal;
        private UIManager uiManager;
        private IconFactory IconFactory;
        private LocaModel locaModel;

        /// <summary>
        /// The rows behind the list, read by GetItemCount and GetListItem. It must be cleared or
        /// replaced before each RefreshContent call, so the count and the rows match.
        /// </summary>
        private List<AllianceBasicDataVO> proposals = new List<AllianceBasicDataVO>();

        protected void Awake()
        {
            OnGetFocus += RequestProposals;
            // Leaving the tab drops the callbacks, so a reply arriving later does not update the
            // hidden tab.
            OnLostFocus += RemoveListeners;

            // Both markers stay hidden until the first request starts.
            loadingResultGameObject.SetActive(false);
            emptyResultGameObject.SetActive(false);
        }

        /// <summary>
        /// Must run before the tab gets focus; the request and the rows use what is set here.
        /// </summary>
        public void Initialize(AccountCallbacks pAccountCallbacks
                             , SendProtoNetMessageSignal pSendProtoNetMessageSignal
                             , UIManager pUIManager
                             , IconFactory pIconFactory
                             , LocaModel pLocaModel)
        {
            accountCallbacks = pAccountCallbacks;
            sendProtoNetMessageSignal = pSendProtoNetMessageSignal;
            uiManager = pUIManager;
            IconFactory = pIconFactory;
            locaModel = pLocaModel;

            proposalsList.Initialize();
        }

        private void RequestProposals()
        {
            // Emptying and refreshing first removes the rows from an earlier focus, so they don't
            // show while the new request is pending.
            proposals.Clear();
            proposalsList.RefreshContent();
            emptyResultGameObject.SetActive(false);
            loadingResultGameObject.SetActive(true);

            // The handlers are attached before the dispatch, so the reply is not missed.
            AddListeners();
            sendProtoNetMessageSignal.Dispatch(GetRecommendedAlliancesServerCommand.CreateRequest(locaModel.CurrentLanguage));
        }

        private void OnProposalsReceived(List<AllianceBasicDataVO> pResult)
        {
            RemoveListeners();
            // A new list is built from the result, so later changes to the caller's list don't
            // alter the rows shown.
            proposals = new List<AllianceBasicDataVO>(pResult);
            proposalsList.RefreshContent();

            // The empty marker shows only when nothing came back: zero alliances gives Count 0,
            // which turns the marker on.
            emptyResultGameObject.SetActive(proposals.Count == 0);
            loadingResultGameObject.SetActive(false);
        }

        private void OnProposalsFailed(ErrorCodes errorCodes)
        {
            // proposals was already cleared in RequestProposals, so on failure the list is empty
            // and matches the empty marker shown here.
            RemoveListeners();
            loadingResultGameObject.SetActive(false);
            emptyResultGameObject.SetActive(true);

            LoggerUtil.LogError(LoggerTags.UI, "Error while getting recommended alliances :: " + errorCodes);
        }

        private void OnAllianceClicked(AllianceBasicDataVO allianceBasicDataVo)
        {
            uiManager.Close(UiElementNames.ALLIANCE_INFO_DIALOG);
            uiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG,
                new AllianceInfoDialogVO(allianceBasicDataVo, EAllianceInfoClickSource.AllianceProposals));
        }

        private void AddListeners()
        {
            accountCallbacks.OnGetRecommendedAlliancesSuccessCallback.AddListener(OnProposalsReceived);
            accountCallbacks.OnGetRecommendedAlliancesFailureCallback.AddListener(OnProposalsFailed);
        }

        private void RemoveListeners()
        {
            // The check covers focus being lost before Initialize has run, when no callbacks are
            // stored yet.
            if (accountCallbacks != null)
            {
                accountCallbacks.OnGetRecommendedAlliancesSuccessCallback.RemoveListener(OnProposalsReceived);
                accountCallbacks.OnGetRecommendedAlliancesFailureCallback.RemoveListener(OnProposalsFailed);
            }
        }

        #region ContentFiller

        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            // A null obj means no recycled row was passed in, so a new one is made from the
            // prefab. Otherwise the passed row is filled again with this index's data.
            if (obj == null)
                obj = Instantiate(proposalEntryPrefab);
            ShortAllianceInfoEntry shortAllianceInfoEntry = obj.GetComponent<ShortAllianceInfoEntry>();
            // index must lie within proposals.Count.
            shortAllianceInfoEntry.Initialize(proposals[index], OnAllianceClicked, IconFactory);
            obj.SetActive(true);
            return obj;
        }

        public int GetItemCount()
        {
            return proposals.Count;
        }

        public int GetItemType(int index)
        {
            // Every row has the same type, so any recycled row can be reused at any index.
            return (int) NetworkElementType.ALLIANCE;
        }
        #endregion
    }
}
