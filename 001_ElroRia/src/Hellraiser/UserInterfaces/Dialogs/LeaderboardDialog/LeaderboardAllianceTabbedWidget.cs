/*
 * Fills a leaderboard tab with alliance rankings for the current or previous season. When the tab
 * gains focus it sends a leaderboard request through the message signal. Success and failure
 * listeners are added just before each request, and whichever one fires removes both. A successful
 * load sorts and ranks the top list and the alliance list, then feeds the top list to the
 * ListScrollRect through GetItemCount, GetItemType and GetListItem. CheckTopPlayerView then either
 * scrolls to the player's alliance in that list or, if the alliance ranks below the top entries,
 * builds a LeaderboardAlliancePlayerEntry in a separate container that is cleared when focus is
 * lost.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.Hellraiser.Net.Generated;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.SpecialOffers;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardAllianceTabbedWidget : TabbedContentWidget, IContentFiller
    {
        [SerializeField] private ListScrollRect scrollView;
        [SerializeField] private AllianceRankingEntry allianceRankingEntry;
        [SerializeField] private LeaderboardAllianceEntry leaderboardAllianceEntryPrefab;
        /// <summary>
        /// Holds the separate row shown when the alliance is outside the top entries. Its minHeight
        /// is 0 when no such row is shown.
        /// </summary>
        [SerializeField] private LayoutElement allianceOutOfRankContainer;
        [SerializeField] private LeaderboardAlliancePlayerEntry leaderboardAlliancePlayerEntryPrefab;

        private List<AllianceRankingEntry> entriesData;
        /// <summary>
        /// The ranked list that is searched for the player's alliance and handed to the separate
        /// row. entriesData is the list shown in the scroll view.
        /// </summary>
        private List<AllianceRankingEntry> allianceEntries;
        private Action<UUID, string> onClickEntryCallback;
        private UUID myAllianceUUID;
        private AccountCallbacks accountCallbacks;
        private SendProtoNetMessageSignal sendProtoNetMessageSignal;
        private bool allianceIsOnRank = true;
        /// <summary>
        /// Changes only after a load succeeds, so the season toggle always works from the season
        /// last shown. Before the first load it holds the enum's default value.
        /// </summary>
        private ESeason displayingSeason;
        private UIManager UIManager;
        private SpecialOffersModel specialOffersModel;

        public LeaderboardAllianceTabbedWidget()
        {
        }

        public void Initialize(Action<UUID, string> onEntryClickCallback,
                               AccountCallbacks pAccountCallbacks,
                               SendProtoNetMessageSignal pSendProtoNetMessageSignal,
                               AllianceModel pAllianceModel,
                               SpecialOffersModel pSpecialOffersModel,
                               UIManager uiManager,
                               bool showAllianceRankingTutorial,
                               ESeason pSeasonToDisplay = ESeason.CurrentSeason)
        {
            myAllianceUUID = pAllianceModel.DataBaseID;
            onClickEntryCallback = onEntryClickCallback;
            accountCallbacks = pAccountCallbacks;
            UIManager = uiManager;
            specialOffersModel = pSpecialOffersModel;
            sendProtoNetMessageSignal = pSendProtoNetMessageSignal;

            // Gives the info widget's parent a LayoutElement minimum height of 200.
            GetWidgetInstance<AllianceRankingInfoWidget>().transform.parent.GetComponent<LayoutElement>().minHeight = 200f;
            GetWidgetInstance<AllianceRankingInfoWidget>().Initialize(pAllianceModel.AllianceBasicData, pSpecialOffersModel, OnRewardPressCallback, false, OnSeasonTogglePressed);

            // Only one request handler is subscribed, chosen by pSeasonToDisplay. Every focus
            // re-requests that season, even after the toggle has switched to the other one.
            if (pSeasonToDisplay == ESeason.PreviousSeason)
            {
                OnGetFocus += ResquestPreviousSeason;
            }
            else
            {
                OnGetFocus += RequestCurrentSeason;
            }

            // Losing focus destroys the separate alliance row. The next load rebuilds it if it is
            // needed.
            OnLostFocus += ClearRank;

            if (showAllianceRankingTutorial)
            {
                Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.AllianceRanking);
            }
        }

        private void OnSeasonTogglePressed()
        {
            // Asks for the season that is not shown now. The display changes only when that
            // request succeeds.
            if (displayingSeason == ESeason.CurrentSeason)
            {
                ResquestPreviousSeason();
            }
            else
            {
                RequestCurrentSeason();
            }
        }

        private void OnRewardPressCallback(Vector3 position)
        {
            AllianceSeasonRewardsTierWidget seasonRewards = GetWidgetInstance<AllianceSeasonRewardsTierWidget>();
            // The reward tiers always come from the current alliance season, whichever season the
            // list is showing.
            seasonRewards.Show(specialOffersModel.CurrentAllianceSeason.Tiers, position);
        }

        private void OnDestroy()
        {
            // Both handlers are removed because Initialize subscribed only one of them, and this
            // method does not know which.
            OnGetFocus -= RequestCurrentSeason;
            OnGetFocus -= ResquestPreviousSeason;
            OnLostFocus -= ClearRank;
        }

        private void ClearRank()
        {
            // Destroys every child of the container, which is where CreateAllianceRank puts the
            // separate row.
            for (int i = allianceOutOfRankContainer.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(allianceOutOfRankContainer.transform.GetChild(i).gameObject);
            }
        }

        private void RequestCurrentSeason()
        {
            // The listeners are added before dispatching, so they are in place whenever the reply
            // arrives. Both are removed in the success and failure handlers, which makes them
            // one-shot per request.
            accountCallbacks.AllianceLeaderboardSuccessCallback.AddListener(OnCurrentSeasonLoaded);
            accountCallbacks.AllianceLeaderboardFailedCallback.AddListener(OnCurrentAllianceRankingFailed);
            sendProtoNetMessageSignal.Dispatch(GetAllianceLeaderboardServerCommand.CreateRequest());
        }

        private void OnCurrentSeasonLoaded(List<AllianceRankingEntry> entries, int topEntriesAmount, List<AllianceRankingEntry> pAllianceEntries)
        {
            accountCallbacks.AllianceLeaderboardSuccessCallback.RemoveListener(OnCurrentSeasonLoaded);
            accountCallbacks.AllianceLeaderboardFailedCallback.RemoveListener(OnCurrentAllianceRankingFailed);

            displayingSeason = ESeason.CurrentSeason;
            // Tells the info widget which season the list now shows.
            GetWidgetInstance<AllianceRankingInfoWidget>().SetSeason(displayingSeason);
            SetEntries(entries, topEntriesAmount, pAllianceEntries);
        }

        private void OnCurrentAllianceRankingFailed(ErrorCodes errorCode)
        {
            accountCallbacks.AllianceLeaderboardSuccessCallback.RemoveListener(OnCurrentSeasonLoaded);
            accountCallbacks.AllianceLeaderboardFailedCallback.RemoveListener(OnCurrentAllianceRankingFailed);

            // On failure the error code is shown in a popup and entriesData is left unchanged, so
            // the list keeps its previous contents.
            UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCode));
        }

        private void ResquestPreviousSeason()
        {
            // This uses a separate pair of callbacks from the current-season request, with the
            // same add-then-remove pattern.
            accountCallbacks.AlliancePreviousSeasonLeaderboardSuccessCallback.AddListener(OnPreviousSeasonLoaded);
            accountCallbacks.AlliancePreviousSeasonLeaderboardFailedCallback.AddListener(OnPreviousSeasonFailed);
            sendProtoNetMessageSignal.Dispatch(GetAlliancePreviousSeasonLeaderboardServerCommand.CreateRequest());
        }

        private void OnPreviousSeasonLoaded(List<AllianceRankingEntry> entries, int topEntriesAmount, List<AllianceRankingEntry> pAllianceEntries)
        {
            accountCallbacks.AlliancePreviousSeasonLeaderboardSuccessCallback.RemoveListener(OnPreviousSeasonLoaded);
            accountCallbacks.AlliancePreviousSeasonLeaderboardFailedCallback.RemoveListener(OnPreviousSeasonFailed);

            displayingSeason = ESeason.PreviousSeason;
            GetWidgetInstance<AllianceRankingInfoWidget>().SetSeason(displayingSeason);
            SetEntries(entries, topEntriesAmount, pAllianceEntries);
        }

        private void OnPreviousSeasonFailed(ErrorCodes errorCode)
        {
            accountCallbacks.AlliancePreviousSeasonLeaderboardSuccessCallback.RemoveListener(OnPreviousSeasonLoaded);
            accountCallbacks.AlliancePreviousSeasonLeaderboardFailedCallback.RemoveListener(OnPreviousSeasonFailed);

            UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCode));
        }

        private void SetEntries(List<AllianceRankingEntry> pTopEntries, int topEntriesAmount, List<AllianceRankingEntry> pAllianceEntries)
        {
            // Sorting happens in place, so the caller's lists are reordered and UpdateRanks writes
            // rank into those same objects.
            pTopEntries.Sort(SortRanking);
            entriesData = UpdateRanks(pTopEntries);

            pAllianceEntries.Sort(SortRanking);
            allianceEntries = UpdateRanks(pAllianceEntries);            

            scrollView.gameObject.SetActive(true);

            // The first load builds the scroll view. Later loads only flag it to refresh, which
            // reuses its rows.
            if (scrollView.Initialized)
            {
                scrollView.MarkForRefresh = true;
            }
            else
            {
                scrollView.Initialize();
            }

            // Must run after allianceEntries is ranked, because it compares those ranks, and after
            // the scroll view is built, so the first load finds the alliance's row.
            CheckTopPlayerView(topEntriesAmount);
        }

        private List<AllianceRankingEntry> UpdateRanks(List<AllianceRankingEntry> entries)
        {
            // The rank is the 1-based position after sorting, so alliances with equal points still
            // get distinct consecutive ranks.
            for (int i = 0; i < entries.Count; i++)
            {
                entries[i].rank = i + 1;
            }
            return entries;
        }

        private int SortRanking(AllianceRankingEntry x, AllianceRankingEntry y)
        {
            // Sorts by points, highest first. For example, x with 50 and y with 80 returns 30, so
            // x goes after y. Ties return 0, and List.Sort is not stable, so tied alliances can
            // swap order between loads.
            return y.points - x.points;
        }

        private void CheckTopPlayerView(int topEntriesAmount)
        {
            AllianceRankingEntry currentAllianceEntry = null;
            // Searches allianceEntries rather than the top list, so the alliance is found even
            // when it is outside the top entries.
            for (int i = 0; i < allianceEntries.Count; i++)
            {
                AllianceRankingEntry entry = allianceEntries[i];
                if (myAllianceUUID != null && UUID.AreEqual(myAllianceUUID, entry.allianceId))
                {
                    // Example: with topEntriesAmount 50, rank 50 counts as in rank and rank 51
                    // gets the separate row. The rank here is the alliance's position in
                    // allianceEntries.
                    allianceIsOnRank = entry.rank <= topEntriesAmount;
                    currentAllianceEntry = entry;
                    break;
                }
            }

            // If the alliance is missing, nothing changes: any earlier separate row and
            // allianceIsOnRank stay as they were.
            if (currentAllianceEntry == null)
            {
                return;
            }

            // Clears the previous separate row first, so reloads and season switches never stack
            // two rows.
            ClearRank();

            if (allianceIsOnRank)
            {
                ScrollToCurrentPlayerItem();
                // When the alliance is visible in the list, the separate container collapses to
                // zero height.
                allianceOutOfRankContainer.minHeight = 0;
            }
            else
            {
                CreateAllianceRank();
            }
        }

        private void CreateAllianceRank()
        {
            LeaderboardAlliancePlayerEntry leaderboardAlliancePlayerEntry = Instantiate(leaderboardAlliancePlayerEntryPrefab);
            // Sizes the container from the instance's serialized itemSize. The row's Initialize
            // replaces that value from its prefab only later.
            allianceOutOfRankContainer.minHeight = leaderboardAlliancePlayerEntry.itemSize.y;
            RectTransform entryTransform = leaderboardAlliancePlayerEntry.rectTransform();
            // SetParent keeps the world position by default, so the scale and local position are
            // reset straight after.
            entryTransform.SetParent(allianceOutOfRankContainer.transform);
            entryTransform.localScale = Vector3.one;
            entryTransform.localPosition = Vector3.zero;

            // Passes the container so the row's expand animation can change its minHeight and push
            // the surrounding layout.
            leaderboardAlliancePlayerEntry.Initialize(allianceEntries, myAllianceUUID, allianceOutOfRankContainer, OnEntryClick);
        }

        private void ScrollToCurrentPlayerItem()
        {
            for (int i = 0; i < entriesData.Count; i++)
            {
                AllianceRankingEntry entry = entriesData[i];
                if (myAllianceUUID != null && UUID.AreEqual(myAllianceUUID, entry.allianceId))
                {
                    // The index i into entriesData is the same index the scroll view uses, because
                    // GetListItem reads entriesData by that index.
                    scrollView.ScrollToListItem(i, ListScrollRect.ListAnchor.Middle, 0f, 500f);    
                    break;
                }
            }
        }

        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            LeaderboardAllianceEntry itemView;

            // The scroll view passes either a recycled row or null. Only new rows are instantiated
            // and given the click handler, while every row gets its data refreshed below.
            if (obj == null)
            {
                itemView = Instantiate(leaderboardAllianceEntryPrefab);
                itemView.Initialize(OnEntryClick);

                obj = itemView.gameObject;
            }
            else
            {
                itemView = obj.GetComponent<LeaderboardAllianceEntry>();
            }

            itemView.UpdateWithData(entriesData[index]);
            // Rows in the scroll list never expand; only the separate alliance row does.
            itemView.SetExpandButtonActive(false);

            // Type 1 comes from GetItemType and marks the player's own alliance.
            if (itemType == 1)
            {
                itemView.SetMyAllianceHighlight();
            }

            return obj;
        }

        public int GetItemCount()
        {
            return entriesData.Count;
        }

        public int GetItemType(int index)
        {
            // Puts the alliance's own row into its own item type, which GetListItem uses to decide
            // whether to highlight it.
            if (myAllianceUUID != null && UUID.AreEqual(myAllianceUUID, entriesData[index].allianceId))
            {
                return 1;
            }

            return 0;
        }

        private void OnEntryClick(UUID entryAccountId, string playerName)
        {
            // When no callback was given, clicks on rows do nothing.
            if(onClickEntryCallback != null)
            {
                onClickEntryCallback(entryAccountId, playerName);
            }
        }
    }
}
