/*
 * Shows the player's own alliance as one highlighted row that can unfold into the full alliance
 * ranking list and fold back again. Initialize builds a hidden row for every entry, leaves only
 * the matching alliance's row visible with an expand button, and then works out the expanded and
 * collapsed targets once. Clicking that button starts PreAnimate, which flips isExpanded and runs
 * AnimateExpand to move the rows, resize the frame and change the parent LayoutElement's minHeight
 * together. The click handler and both coroutines share isAnimating, so a click that lands during
 * an animation is ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardAlliancePlayerEntry : Widget
    {
        [SerializeField] private LeaderboardAllianceEntry leaderboardAllianceEntryPrefab;
        [SerializeField] private Transform frameTransform;

        private List<LeaderboardAllianceEntry> allEntries;
        private LeaderboardAllianceEntry myEntry;
        private UUID myAllianceUUID;
        private Action<UUID, string> onEntryClickCallback;
        private bool isExpanded;
        private bool isAnimating;
        private LayoutElement layoutElement;
        private Vector2 expandedFrameFinalSize;
        private float expandedLayoutFinalHeight;
        /// <summary>
        /// Both arrays are indexed the same way as allEntries, so they have to be rebuilt whenever
        /// the row list changes.
        /// </summary>
        private Vector2[] expandedEntriesFinalPositions;
        private Vector2[] collapsedEntriesFinalPositions;
        [SerializeField] private float expandAnimationDuration = 2f;

        /// <summary>
        /// The tabbed widget reads this to size its container before calling Initialize, which then
        /// overwrites it with the prefab row's sizeDelta.
        /// </summary>
        [SerializeField] public Vector2 itemSize = new Vector2(1900, 120);
        [SerializeField] private float spacing = 20;

        internal void Initialize(List<AllianceRankingEntry> entries, UUID myAllianceUUID, LayoutElement pLayoutElement, Action<UUID, string> onEntryClick)
        {
            this.myAllianceUUID = myAllianceUUID;
            this.onEntryClickCallback = onEntryClick;
            this.layoutElement = pLayoutElement;

            // From here on the spacing maths uses the real prefab row height instead of the
            // serialized default.
            itemSize = leaderboardAllianceEntryPrefab.rectTransform().sizeDelta;
            SpawnItems(entries);

            PrecalculateAnimationPositions();
        }

        /// <summary>
        /// Callers pass the list only once they have found the alliance in it, because the sibling
        /// moves below need both a last row and the own row.
        /// </summary>
        private void SpawnItems(List<AllianceRankingEntry> entries)
        {
            allEntries = new List<LeaderboardAllianceEntry>(entries.Count);
            for (int i = 0; i < entries.Count; i++)
            {
                AllianceRankingEntry entryData = entries[i];
                LeaderboardAllianceEntry itemView = CreateView(entryData);
                itemView.gameObject.SetActive(false);
                allEntries.Add(itemView);
                
                // Only the alliance's own row gets the expand button and highlight and stays
                // active; every other row starts hidden.
                if (myAllianceUUID != null && UUID.AreEqual(myAllianceUUID, entryData.allianceId))
                {
                    myEntry = itemView;
                    myEntry.SetExpandButtonCallback(OnExpandButtonClick);
                    myEntry.SetExpandButtonActive(true);
                    myEntry.SetMyAllianceHighlight();
                    itemView.gameObject.SetActive(true);
                }
            }

            // In Unity UI, later siblings draw on top. Putting the own row after the last row, and
            // the frame after that, makes both render above the other rows.
            LeaderboardAllianceEntry itemLastEntry = allEntries[entries.Count - 1];
            int siblingIndex = itemLastEntry.transform.GetSiblingIndex();
            myEntry.transform.SetSiblingIndex(siblingIndex + 1);
            frameTransform.SetSiblingIndex(siblingIndex + 2);
        }

        private LeaderboardAllianceEntry CreateView(AllianceRankingEntry entryData)
        {
            LeaderboardAllianceEntry itemView = Instantiate(leaderboardAllianceEntryPrefab);
            itemView.transform.SetParent(transform, false);

            itemView.Initialize(onEntryClickCallback);
            itemView.UpdateWithData(entryData);

            return itemView;
        }

        private void OnExpandButtonClick()
        {
            if (isAnimating) return;
            StartCoroutine(PreAnimate());
        }

        private void PrecalculateAnimationPositions()
        {
            // Example: with a 120-high row and spacing 20, the stride is 140. Five rows then give
            // an expanded layout height of 700.
            float itemSize = this.itemSize.y + this.spacing;
            float layoutFinalHeight = this.allEntries.Count * itemSize;
            RectTransform frameRect = frameTransform.rectTransform();
            // When expanded, the frame keeps its width and shrinks to half the spacing in height.
            this.expandedFrameFinalSize = new Vector2(frameRect.sizeDelta.x, spacing / 2f);
            this.expandedLayoutFinalHeight = layoutFinalHeight;
            this.expandedEntriesFinalPositions = new Vector2[this.allEntries.Count];
            this.collapsedEntriesFinalPositions = new Vector2[this.allEntries.Count];
            for (int i = 0; i < this.allEntries.Count; i++)
            {
                RectTransform entryView = this.allEntries[i].rectTransform();
                // Each row drops by its index times the stride from where it sits now. With a
                // stride of 140, row 3 ends 420 below its start.
                this.expandedEntriesFinalPositions[i] = new Vector2(entryView.anchoredPosition.x, entryView.anchoredPosition.y - (i * itemSize));
                // When collapsed, all rows go back to the anchored origin and stack there, with
                // the own row drawn on top.
                this.collapsedEntriesFinalPositions[i] = Vector2.zero;
            }
        }

        private IEnumerator PreAnimate()
        {
            isAnimating = true;
            // Collapsing runs the slide first and hides the rows afterwards, so they stay visible
            // while they move back. The targets are a one-row frame and a one-row layout height.
            if (isExpanded)
            {
                isExpanded = false;
                yield return StartCoroutine(this.AnimateExpand(expandedEntriesFinalPositions, collapsedEntriesFinalPositions,
                                                               this.itemSize, this.itemSize.y));
                EnableEntryViews(isExpanded);
            }
            else
            {
                // Expanding shows the rows before the slide, so they are visible as they move out.
                isExpanded = true;
                EnableEntryViews(isExpanded);
                yield return StartCoroutine(this.AnimateExpand(collapsedEntriesFinalPositions, expandedEntriesFinalPositions,
                                                               this.expandedFrameFinalSize, this.expandedLayoutFinalHeight));
            }
        }

        private IEnumerator AnimateExpand(Vector2[] initialEntryPositions, Vector2[] entryFinalPositions, Vector2 frameFinalSize, float layoutFinalHeight)
        {
            float elapsedTime = 0;
            RectTransform frameTran = frameTransform.rectTransform();
            Vector2 initialFrameSize = frameTran.sizeDelta;
            float initialLayoutHeight = layoutElement.minHeight;
            // The extra 0.1 s lets the loop run at least one frame with t at or past 1, so the end
            // values are reached.
            while (elapsedTime < expandAnimationDuration + 0.1f)
            {
                // t can go past 1 near the end, and Lerp clamps it. For example, with a duration
                // of 2 and elapsed 2.05, t is 1.025 and is treated as 1.
                float t = elapsedTime / expandAnimationDuration;

                for(int i = 0; i < this.allEntries.Count;i++)
                {
                    RectTransform entryViewTran = this.allEntries[i].rectTransform();
                    entryViewTran.anchoredPosition = Vector2.Lerp(initialEntryPositions[i], entryFinalPositions[i], t);
                }

                frameTran.sizeDelta = Vector2.Lerp(initialFrameSize, frameFinalSize, t);;
                layoutElement.minHeight = Mathf.Lerp(initialLayoutHeight, layoutFinalHeight, t);
                
                elapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            // isAnimating is cleared only here, so the flag set in PreAnimate covers the whole
            // slide.
            isAnimating = false;
            yield return null;
        }

        private void EnableEntryViews(bool enable)
        {
            for (int i = 0; i < allEntries.Count; i++)
            {
                LeaderboardAllianceEntry entryView = allEntries[i];
                // The own alliance's row is skipped so it stays as it is in both states.
                if (myAllianceUUID != null && entryView.AccountId == myAllianceUUID)
                {
                    continue;
                }

                entryView.gameObject.SetActive(enable);
            }
        }
    }
}
