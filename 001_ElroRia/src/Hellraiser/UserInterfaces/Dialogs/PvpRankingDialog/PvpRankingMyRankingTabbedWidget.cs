/*
 * Fills the my-ranking tab of the PvP ranking dialog with the rows around the player and scrolls
 * so the player's row sits near the middle. The request signal comes in through SetServerCall and
 * must be set before RequestRank. Each RequestRank subscribes to the success and fail callbacks,
 * and whichever fires first removes both, so one response is handled per request.
 */
using Core.Localization;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using PvpCommon = ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.PvpRanking.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterface.Components;
using System;
using System.Collections.Generic;
using TMPro;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
	public class PvpRankingMyRankingTabbedWidget : PvpRankingBaseTabbedWidget
	{
		[SerializeField] private TextMeshProUGUI helpText;

		private PvpRankingGetMyRankingPreServerSignal pvpRankingGetMyRankingPreServerSignal;

		public override void Initialize (UIManager pUiManager, PvPCallbacks pPvpCallbacks, Action<Net.Generated.UUID> pOnClickRankEntry, Net.VOs.UUID pMyUUID)
		{
			base.Initialize (pUiManager, pPvpCallbacks, pOnClickRankEntry, pMyUUID);

			helpText.text = Localize.Text("pvpRanking_MyRanking_help");
		}

		public override void RequestRank ()
		{
			pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.AddListener(OnPvpRankSuccess);
			pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.AddListener(OnPvpRankFailed);

			pvpRankingGetMyRankingPreServerSignal.Dispatch();
		}

		/// <summary>
		/// An empty list shows the help text instead of rows. The loop finds the player's row; if
		/// none matches, the index ends at entries.Count and the scroll moves toward the end. The
		/// start index backs off by half the visible rows and is clamped to 0 through entries.Count
		/// - 1. For example, the player at index 10 with 6 visible rows gives 10 - 3 = 7.
		/// </summary>
		private void OnPvpRankSuccess(List<PvpCommon.PvPRankListRow> entries)
		{
			pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.RemoveListener(OnPvpRankSuccess);
			pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.RemoveListener(OnPvpRankFailed);

			helpText.gameObject.SetActive(entries.Count == 0);
			SetEntries(entries);

			int myEntryIndex = 0;

			for (; myEntryIndex < entries.Count; myEntryIndex++)
			{
				PvpCommon.PvPRankListRow entry = entries[myEntryIndex];
				if ( Net.VOs.UUID.AreEqual(myUUID, entry.uuid) )
				{
					break;
				}
			}

			int halfVisibleCellCount = scrollView.VisibleItems.Count / 2;
			int startIndex = Mathf.Clamp(myEntryIndex - halfVisibleCellCount, 0, entries.Count - 1);

			scrollView.ScrollToListItem(startIndex, ListScrollRect.ListAnchor.Beginning);
		}

		private void OnPvpRankFailed(ErrorCodes error)
		{
			pvpCallbacks.OnPvpRankingGetMyRankingSuccessCallback.RemoveListener(OnPvpRankSuccess);
			pvpCallbacks.OnPvpRankingGetMyRankingFailCallback.RemoveListener(OnPvpRankFailed);

			uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
		}

		public void SetServerCall(PvpRankingGetMyRankingPreServerSignal pPvpRankingGetMyRankingPreServerSignal)
		{
			pvpRankingGetMyRankingPreServerSignal = pPvpRankingGetMyRankingPreServerSignal;
		}
	}
}
