/*
 * Shows the infamy leaderboard tab as a recycled scrolling list, and pins a separate row for the
 * viewer below the list when their rank is outside the top rows. Initialize subscribes SetEntries
 * to the leaderboard-updated callback and hooks tab focus: gaining focus dispatches the request
 * signal, and losing focus destroys the pinned row. When data arrives, SetEntries stores both
 * lists and rebuilds the scroll view. CheckTopPlayerView then either scrolls to the viewer's row
 * or creates the pinned row. The scroll view pulls rows through the IContentFiller methods, which
 * read entriesData and compare account ids with myUUID to mark the viewer's own row.
 */
using System;
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Leaderboard.Commands;
using ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardInfamyTabbedWidget : TabbedContentWidget, IContentFiller
    {
        #region Variables

        /// <summary>
        /// Item type codes returned by GetItemType and checked in GetListItem; 1 marks the viewer's
        /// own row so it gets the alliance highlight instead of the index-based one.
        /// </summary>
        private const int ItemTypeDefault = 0;
        private const int ItemTypePlayer = 1;

        [SerializeField]
        private TextMeshProUGUI txtDescription;
        [SerializeField]
        private ListScrollRect scrollView;
        [SerializeField]
        private LeaderBoardEntry leaderboardEntry;
        [SerializeField]
        private LeaderboardInfamyEntry leaderboardInfamyEntryPrefab;
        [SerializeField]
        private LayoutElement playerOutOfRankContainer;
        [SerializeField]
        private LeaderboardInfamyPlayerEntry leaderboardInfamyEntryPlayerPrefab;

        /// <summary>
        /// entriesData backs the scroll list rows; playerEntries is searched for the viewer's own
        /// rank and is handed whole to the pinned row.
        /// </summary>
        private List<LeaderBoardEntry> entriesData;
        private List<LeaderBoardEntry> playerEntries;

        private Action<UUID, string> OnClickEntryCallback;
        private UUID myUUID;

        private GeneralCallbacks generalCallbacks;

        private LeaderboardRequestPreServerSignal leaderboardRequestPreServerSignal;
        /// <summary>
        /// Written only by CheckTopPlayerView from the viewer's rank; starts as true.
        /// </summary>
        private bool playerIsOnRank = true;

        #endregion

        #region Methods

        /// <summary>
        /// Must run before the tab first gains focus, because the focus handlers, SetEntries and
        /// OnDestroy all use the fields set here.
        /// </summary>
        public void Initialize(UUID pUUID, Action<UUID, string> pOnClickEntryCallBack, GeneralCallbacks pGeneralCallbacks, LeaderboardRequestPreServerSignal pLeaderboardRequestPreServerSignal)
        {
            generalCallbacks = pGeneralCallbacks;
            generalCallbacks.LeaderboardUpdatedCallback.AddListener(SetEntries);
            leaderboardRequestPreServerSignal = pLeaderboardRequestPreServerSignal;

            myUUID = pUUID;
            OnClickEntryCallback = pOnClickEntryCallBack;
            txtDescription.text = Localize.Text("Leaderboard_power_ranking_instructions");

            OnGetFocus += RequestLeaderboard;
            OnLostFocus += ClearRank;
        }

        /// <summary>
        /// Runs on focus loss and destroys every child of the out-of-rank container, so the next
        /// CreatePlayerRank starts from an empty container; minHeight is left unchanged here.
        /// </summary>
        private void ClearRank()
        {
            for (int i = playerOutOfRankContainer.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(playerOutOfRankContainer.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Only dispatches the request; results come back through LeaderboardUpdatedCallback into
        /// SetEntries.
        /// </summary>
        public void RequestLeaderboard()
        {
            leaderboardRequestPreServerSignal.Dispatch();
        }

        /// <summary>
        /// Undoes the three subscriptions made in Initialize.
        /// </summary>
        private void OnDestroy()
        {
            OnGetFocus -= RequestLeaderboard;
            OnLostFocus -= ClearRank;
            generalCallbacks.LeaderboardUpdatedCallback.RemoveListener(SetEntries);
        }

        /// <summary>
        /// Called as the LeaderboardUpdatedCallback listener; both lists are kept by reference and
        /// read later by the filler methods and the pinned row.
        /// </summary>
        public void SetEntries(List<LeaderBoardEntry> entries, int topEntriesAmount, List<LeaderBoardEntry> pPlayerEntries)
        {
            entriesData = entries;
            playerEntries = pPlayerEntries;

            scrollView.gameObject.SetActive(true);
            scrollView.Initialize();  

            // After the list holds the new rows, so the scroll finds the viewer's row.
            CheckTopPlayerView(topEntriesAmount);
        }

        /// <summary>
        /// Looks for the viewer in playerEntries, not in the list rows; with topEntriesAmount 50,
        /// rank 50 counts as on rank and scrolls the list, while rank 51 creates the pinned row. If
        /// the viewer is not found, nothing changes.
        /// </summary>
        private void CheckTopPlayerView(int topEntriesAmount)
        {
            LeaderBoardEntry playerEntry = null;
            for (int i = 0; i < playerEntries.Count; i++)
            {
                LeaderBoardEntry entry = playerEntries[i];

                if (UUID.AreEqual(myUUID, entry.accountId))
                {
                    playerIsOnRank = entry.rank <= topEntriesAmount;
                    playerEntry = entry;
                    break;
                }
             }

            if (playerEntry == null)
            {
                return;
            }

            if (playerIsOnRank)
            {
                ScrollToCurrentPlayerItem();
                // The viewer is already visible in the list, so the pinned area collapses to no
                // height.
                playerOutOfRankContainer.minHeight = 0;
            }
            else
            {
                CreatePlayerRank();
            }
        }

        private void CreatePlayerRank()
        {
            // Created without a parent, then its minHeight is applied to the container so the
            // layout reserves room for exactly one row of the prefab's item height.
            LeaderboardInfamyPlayerEntry entry = Instantiate(leaderboardInfamyEntryPlayerPrefab);
            playerOutOfRankContainer.minHeight = entry.itemSize.y;

            RectTransform rect = entry.rectTransform();
            rect.SetParent(playerOutOfRankContainer.transform);
            // Scale and local position are reset after reparenting so the row sits at the
            // container origin at its natural size.
            rect.localScale = Vector3.one;
            rect.localPosition = Vector3.zero;
            entry.Initialize(playerEntries, myUUID, playerOutOfRankContainer, OnEntryClick);
        }

        /// <summary>
        /// Uses the first entriesData index whose account id matches, which is the same index the
        /// scroll view uses for GetListItem, and anchors that row to the middle of the view.
        /// </summary>
        private void ScrollToCurrentPlayerItem()
        {
            for (var i = 0; i < entriesData.Count; i++)
            {
                LeaderBoardEntry entry = entriesData[i];

                if (UUID.AreEqual(myUUID, entry.accountId))
                {
                    scrollView.ScrollToListItem(i, ListScrollRect.ListAnchor.Middle, 0f, 500f);
                    break;
                }
            }
        }

        #endregion

        #region IContentFiller implementations

        /// <summary>
        /// A null obj means the scroll view has no object to reuse, so a new row is created and
        /// wired to OnEntryClick once; a recycled object is only looked up and refreshed with the
        /// data at index. The expand button is always hidden.
        /// </summary>
        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            LeaderboardInfamyEntry item;
            if (obj == null)
            {
                item = Instantiate(leaderboardInfamyEntryPrefab);
                item.Initialize(OnEntryClick);
                obj = item.gameObject;
            }
            else
            {
                item = obj.GetComponent<LeaderboardInfamyEntry>();
            }

            item.UpdateWithData(entriesData[index]);

            item.SetExpandButtonActive(false);

            if (itemType == ItemTypePlayer)
            {
                item.SetMyAllianceHighlight();
            }
            else
            {
                item.SetHighlighed(index);
            }

            return obj;
        }

        /// <summary>
        /// Row count equals entriesData length, so SetEntries must have run before the scroll view
        /// asks.
        /// </summary>
        public int GetItemCount()
        {
            return entriesData.Count;
        }

        /// <summary>
        /// For example, if entriesData[3] holds the viewer's account id, index 3 returns 1 and
        /// every other index returns 0.
        /// </summary>
        public int GetItemType(int index)
        {
            return UUID.AreEqual(myUUID, entriesData[index].accountId) ? ItemTypePlayer : ItemTypeDefault;
        }

        #endregion

        #region Events

        /// <summary>
        /// Shared by list rows and the pinned row; clicks are forwarded to the callback from
        /// Initialize and ignored when it is null.
        /// </summary>
        private void OnEntryClick(UUID entryAccountId, string playerName)
        {
            if (OnClickEntryCallback != null)
            {
                OnClickEntryCallback.Invoke(entryAccountId, playerName);
            }
        }

        #endregion
    }
}
