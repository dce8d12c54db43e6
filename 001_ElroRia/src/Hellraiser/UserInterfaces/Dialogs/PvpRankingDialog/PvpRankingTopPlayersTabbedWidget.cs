/*
 * Requests the season's top players and passes the returned rows to SetEntries for display. The
 * owner first stores the request signal through SetServerCall. RequestRank then attaches a success
 * handler and a failure handler and dispatches that signal. Whichever reply comes first detaches
 * both handlers, so each request is answered once. A failure shows the error popup with the
 * server's code instead of rows.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    using ElroRia.Hellraiser.PvpRanking.Commands;
    using ElroRia.Hellraiser.Net.Generated;
    using ElroRia.Hellraiser.Net.Generated.PvpCommon;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
    using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
    using System.Collections.Generic;

    /// <summary>
    /// Tab listing the best players of the season. The top players reply comes back through the
    /// shared ranking callbacks, so the listeners are one-shot per request.
    /// </summary>
    public class PvpRankingTopPlayersTabbedWidget : PvpRankingBaseTabbedWidget
    {
        PvpRankingGetTopPlayersPreServerSignal pvpRankingGetTopPlayersPreServerSignal;

        public override void RequestRank()
        {
            // The handlers are attached before the dispatch, so a reply cannot arrive while
            // nothing is listening.
            this.pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.AddListener(OnPvpRankSuccess);
            this.pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.AddListener(OnPvpRankFailed);
            this.pvpRankingGetTopPlayersPreServerSignal.Dispatch();
        }

        private void OnPvpRankSuccess(List<PvPRankListRow> entries)
        {
            // Both handlers are removed on success as well as on failure. Later replies on these
            // shared callbacks then no longer reach this tab.
            this.pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.RemoveListener(OnPvpRankSuccess);
            this.pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.RemoveListener(OnPvpRankFailed);
            SetEntries(entries);
        }

        private void OnPvpRankFailed(ErrorCodes error)
        {
            this.pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.RemoveListener(OnPvpRankSuccess);
            this.pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.RemoveListener(OnPvpRankFailed);

            this.uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
        }

        /// <summary>
        /// Must run before RequestRank, which dispatches whatever signal is stored here.
        /// </summary>
        public void SetServerCall(PvpRankingGetTopPlayersPreServerSignal pPvpRankingGetTopPlayersPreServerSignal)
        {
            this.pvpRankingGetTopPlayersPreServerSignal = pPvpRankingGetTopPlayersPreServerSignal;
        }
    }
}
