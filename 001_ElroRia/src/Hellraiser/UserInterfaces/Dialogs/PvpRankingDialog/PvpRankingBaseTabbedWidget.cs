/*
 * Shared base for the PvP ranking tabs. It also acts as the content filler for a recycling scroll
 * list. Initialize stores the dependencies and ties RequestRank to the tab's focus event, so every
 * focus asks the subclass for fresh rows. The subclass passes the rows it receives to SetEntries,
 * which stores them and builds or refreshes the scroll view. The scroll view then calls
 * GetItemCount and GetListItem to draw the rows.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using ElroRia.Hellraiser.Callbacks;
    using ElroRia.Hellraiser.Net.Generated.PvpCommon;
    using ElroRia.Hellraiser.Net.VOs;
    using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
    using ElroRia.RockyCore.UserInterface.Components;

    public abstract class PvpRankingBaseTabbedWidget : TabbedContentWidget, IContentFiller
    {
        [SerializeField]
        protected PvpRankingRankEntry rankEntryPrefab;
        [SerializeField]
        protected ListScrollRect scrollView;

        protected List<PvPRankListRow> entriesData;
        protected UIManager uiManager;
        protected PvPCallbacks pvpCallbacks;
        protected Action<global::ElroRia.Hellraiser.Net.Generated.UUID> onClickRankEntry;
        protected UUID myUUID;

        public virtual void Initialize(UIManager pUiManager, PvPCallbacks pPvpCallbacks, Action<global::ElroRia.Hellraiser.Net.Generated.UUID> pOnClickRankEntry, UUID pMyUUID)
        {
            this.onClickRankEntry = pOnClickRankEntry;
            this.uiManager = pUiManager;
            this.pvpCallbacks = pPvpCallbacks;
            this.myUUID = pMyUUID;
            // Because of this subscription, each time the tab gets focus a new request goes out,
            // not only the first time.
            this.OnGetFocus += RequestRank;
        }

        public abstract void RequestRank();

        private void OnDestroy()
        {
            this.OnGetFocus -= RequestRank;
        }

        protected void SetEntries(List<PvPRankListRow> entries)
        {
            // The rows are stored before the scroll view is built or refreshed, since both of
            // those read entriesData through this filler.
            this.entriesData = entries;

            // The first result builds the list, and later results only refresh its content.
            if (this.scrollView.Initialized)
            {
                this.scrollView.RefreshContent();
            }
            else
            {
                this.scrollView.Initialize();
            }
        }

        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            PvpRankingRankEntry entry;
            // A null obj means the list has no row to recycle, so a new one is created and given
            // the click callback once. Recycled rows keep the callback they were given then.
            if (obj == null)
            {
                entry = Instantiate<PvpRankingRankEntry>(this.rankEntryPrefab);
                entry.Initialize(this.onClickRankEntry);
                obj = entry.gameObject;
            }
            else
            {
                entry = obj.GetComponent<PvpRankingRankEntry>();
            }

            PvPRankListRow rankEntry = this.entriesData[index];
            entry.UpdateData(rankEntry);
            // Whether a row is highlighted is worked out again each time it is filled, so a
            // recycled row loses a highlight left over from an earlier player.
            entry.IsHighlighted = UUID.AreEqual(this.myUUID, rankEntry.uuid);

            return obj;
        }

        public int GetItemCount()
        {
            return this.entriesData.Count;
        }

        public int GetItemType(int index)
        {
            // Every row uses the same layout, so there is only one item type.
            return 0;
        }
    }
}
