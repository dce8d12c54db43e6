/*
 * The alliance tab of the PvP ranking dialog. It requests ranking rows through a server signal
 * that is supplied from outside, then passes the result to the base class on success or shows an
 * error popup on failure. SetServerCall must run before RequestRank, because RequestRank
 * dispatches the stored signal.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    using ElroRia.Hellraiser.PvpRanking.Commands;
    using ElroRia.Hellraiser.Net.Generated;
    using ElroRia.Hellraiser.Net.Generated.PvpCommon;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
    using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
    using ElroRia.RockyCore.UserInterface.Components;
    using ElroRia.RockyCore.UserInterfaces.VOs;
    using System.Collections.Generic;
    using UnityEngine;

    public class PvpRankingAllianceTabbedWidget : PvpRankingBaseTabbedWidget
    {
        PvpRankingGetAllianceRankingPreServerSignal pvpRankingGetAllianceRankingPreServerSignal;

        public override void RequestRank()
        {
            // Listeners are added before the dispatch so that a reply raised during Dispatch is
            // not missed.
            this.pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.AddListener(OnPvpRankSuccess);
            this.pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.AddListener(OnPvpRankFailed);
            this.pvpRankingGetAllianceRankingPreServerSignal.Dispatch();
        }

        private void OnPvpRankSuccess(List<PvPRankListRow> entries)
        {
            // Both listeners are removed whichever result arrives first, so each request is
            // handled once. Because the base class calls RequestRank each time the tab gets focus,
            // this also keeps listeners from piling up.
            this.pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.RemoveListener(OnPvpRankSuccess);
            this.pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.RemoveListener(OnPvpRankFailed);
            SetEntries(entries);
        }

        private void OnPvpRankFailed(ErrorCodes error)
        {
            this.pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.RemoveListener(OnPvpRankSuccess);
            this.pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.RemoveListener(OnPvpRankFailed);

            // On failure the rows already shown stay in place, and only the error popup is added.
            this.uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
        }

        public void SetServerCall(PvpRankingGetAllianceRankingPreServerSignal pPvpRankingGetAllianceRankingPreServerSignal)
        {
            this.pvpRankingGetAllianceRankingPreServerSignal = pPvpRankingGetAllianceRankingPreServerSignal;
        }
    }
}
