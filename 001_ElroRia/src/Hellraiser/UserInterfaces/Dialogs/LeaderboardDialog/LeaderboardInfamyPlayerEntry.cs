/*
 * Shows a collapsible column of leaderboard rows where at first only the local player's row is
 * visible. That row's expand button toggles a coroutine that slides the rows out into a column
 * while shrinking the frame and raising the layout element's minimum height, or plays the reverse.
 * Initialize must run first: it spawns the rows, then precomputes targets from their current
 * anchored positions. isAnimating blocks a new toggle until the running animation ends.
 */
using System.Collections;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardInfamyPlayerEntry : Widget
    {
        #region Fields
        [SerializeField]
        private LeaderboardInfamyEntry leaderboardInfamyEntryPrefab;
        [SerializeField]
        private Transform frameTransform;
        /// <summary>
        /// Measured in seconds, because AnimateExpand adds Time.deltaTime to its elapsed time.
        /// </summary>
        [SerializeField]
        private float expandAnimationDuration = 2;
        /// <summary>
        /// Initialize overwrites this with the prefab's sizeDelta, so the inspector value is
        /// replaced before it is used.
        /// </summary>
        [SerializeField]
        public Vector2 itemSize = new Vector2(1900, 120);
        [SerializeField]
        private float spacing = 20;

        /// <summary>
        /// Kept in the same order as the entries list, so index i also indexes both position
        /// arrays.
        /// </summary>
        private List<LeaderboardInfamyEntry> allEntries;

        /// <summary>
        /// Stays null when no entry matches myUUID.
        /// </summary>
        private LeaderboardInfamyEntry myEntry;

        private UUID myUUID;

        private System.Action<UUID, string> onEntryClickCallback;

        private bool isExpanded;
        private bool isAnimating;

        private LayoutElement layoutElement;

        private Vector2 expandedFrameFinalSize;
        private float expandedLayoutFinalHeight;

        private Vector2[] expandedEntriesFinalPositions;
        private Vector2[] collapsedEntriesFinalPositions;
        #endregion Fields

        #region Methods

        public void Initialize(List<LeaderBoardEntry> entries, UUID pMyUUID, LayoutElement pLayoutElement, System.Action<UUID, string> pOnEntryClickCallback)
        {
            myUUID = pMyUUID;
            onEntryClickCallback = pOnEntryClickCallback;
            layoutElement = pLayoutElement;

            // Must be read before PrecalculateAnimationPositions, which spaces rows by itemSize.y.
            itemSize = leaderboardInfamyEntryPrefab.rectTransform().sizeDelta;

            SpawnItems(entries);

            PrecalculateAnimationPositions();
        }

        private void SpawnItems(List<LeaderBoardEntry> entries)
        {
            // Expects at least one entry and one entry with the player's UUID, since the sibling
            // reordering below reads the last row and myEntry.
            allEntries = new List<LeaderboardInfamyEntry>(entries.Count);

            for (int i = 0; i < entries.Count; i++)
            {
                LeaderBoardEntry entryData = entries[i];
                LeaderboardInfamyEntry newInfamyEntry = CreateView(entryData);
                newInfamyEntry.gameObject.SetActive(false);
                allEntries.Add(newInfamyEntry);
                newInfamyEntry.SetHighlighed(i);

                // The matching row becomes the only visible row, with the expand button and the
                // own-row highlight.
                if (UUID.AreEqual(myUUID, entryData.accountId))
                {
                    myEntry = newInfamyEntry;
                    myEntry.SetExpandButtonCallback(OnExpandButtonClick);
                    myEntry.SetExpandButtonActive(true);
                    myEntry.SetMyAllianceHighlight();
                    newInfamyEntry.gameObject.SetActive(true);
                }
            }

            // Put own entry right after the last entry so the viewport is masked correctly
            LeaderboardInfamyEntry lastEntry = allEntries[entries.Count - 1];
            // In Unity UI later siblings draw on top. If the last row is sibling 5, the own row
            // moves to 6 and the frame to 7.
            int lastEntryIndex = lastEntry.transform.GetSiblingIndex();
            myEntry.transform.SetSiblingIndex(lastEntryIndex + 1);
            frameTransform.SetSiblingIndex(lastEntryIndex + 2);
        }

        private LeaderboardInfamyEntry CreateView(LeaderBoardEntry entryData)
        {
            LeaderboardInfamyEntry instance = Instantiate(leaderboardInfamyEntryPrefab);
            // Passing false for worldPositionStays keeps the prefab's local layout under this
            // transform.
            instance.transform.SetParent(this.transform, false);
            instance.Initialize(onEntryClickCallback);
            instance.UpdateWithData(entryData);
            return instance;
        }

        private void OnExpandButtonClick()
        {
            // Clicks during an animation are ignored, so two coroutines never move the rows at
            // once.
            if(isAnimating)
            {
                return;
            }

            StartCoroutine(PreAnimate());
        }

        private void PrecalculateAnimationPositions()
        {
            // With the defaults 120 and 20, each row takes 140, and 10 rows give an expanded
            // minimum height of 1400. Row 3's expanded target lies 420 below where it started.
            // When expanded, the frame keeps its width and its height drops to spacing / 2, which
            // is 10.
            float itemPlusSpacing = (itemSize.y + spacing);
            float layoutFinalHeight = (allEntries.Count) * itemPlusSpacing;

            RectTransform frameTran = frameTransform.rectTransform();
            expandedFrameFinalSize = new Vector2(frameTran.sizeDelta.x, spacing / 2.0f);
            expandedLayoutFinalHeight = layoutFinalHeight;

            expandedEntriesFinalPositions = new Vector2[allEntries.Count];
            collapsedEntriesFinalPositions = new Vector2[allEntries.Count];

            for (int i = 0; i < allEntries.Count; i++)
            {
                RectTransform entryTransform= allEntries[i].rectTransform();
                expandedEntriesFinalPositions[i] = new Vector2(entryTransform.anchoredPosition.x,
                                                               entryTransform.anchoredPosition.y - (i * itemPlusSpacing));
                // Every collapsed target is the origin, so collapsing stacks all rows on one spot.
                collapsedEntriesFinalPositions[i] = Vector2.zero;
            }
        }

        private IEnumerator PreAnimate()
        {
            isAnimating = true;

            if (isExpanded)
            {
                // Perform Collapse Animation
                isExpanded = false;

                // Collapse targets are the collapsed positions, itemSize for the frame and one
                // item height for the layout. The rows are hidden only after the slide, so they
                // stay visible while they move.
                yield return StartCoroutine(AnimateExpand(expandedEntriesFinalPositions, collapsedEntriesFinalPositions, itemSize, itemSize.y));
                // Hide Entry Views
                EnableEntryViews(isExpanded);
            }
            else
            {
                // Perform Expand Animation
                isExpanded = true;
                // Show Entry Views
                EnableEntryViews(isExpanded);

                // The rows are shown before the expand slide so the player sees them move out.
                yield return StartCoroutine(AnimateExpand(collapsedEntriesFinalPositions, expandedEntriesFinalPositions, expandedFrameFinalSize, expandedLayoutFinalHeight));
            }


        }

        /// <summary>
        /// A linear blend from each start value to each target. The loop runs until elapsed time
        /// passes duration + 0.1, and Lerp clamps t to 1, so the last frames sit on the targets.
        /// Example: with duration 2 and 0.5 s per frame, t is 0, 0.25, 0.5, 0.75 and then 1 at
        /// elapsed 2.0, and the loop exits at 2.5.
        /// </summary>
        private IEnumerator AnimateExpand(Vector2[] initialEntryPositions, Vector2[] entryFinalPositions, Vector2 frameFinalSize, float layoutFinalHeight)
        {
            float elapsedTime = 0;

            RectTransform frameTran = frameTransform.rectTransform();
            Vector2 initialFrameSize = frameTran.sizeDelta;
            // Frame size and minimum height start from their current values, which the previous
            // toggle left at its targets.
            float initialLayoutHeight = layoutElement.minHeight;

            while (elapsedTime < (expandAnimationDuration + 0.1f))
            {
                float t = (elapsedTime / expandAnimationDuration);

                for (int i = 0; i < allEntries.Count; i++)
                {
                    RectTransform entryViewTran = allEntries[i].rectTransform();
                    entryViewTran.anchoredPosition = Vector2.Lerp(initialEntryPositions[i], entryFinalPositions[i], t);
                }

                frameTran.sizeDelta = Vector2.Lerp(initialFrameSize, frameFinalSize, t);
                layoutElement.minHeight = Mathf.Lerp(initialLayoutHeight, layoutFinalHeight, t);

                elapsedTime += Time.deltaTime;
                // Each step runs once per frame, at the end of the frame.
                yield return new WaitForEndOfFrame();
            }

            // The flag clears when the loop ends; in the collapse path PreAnimate still hides the
            // rows after this point.
            isAnimating = false;

            yield return null;
        }

        private void EnableEntryViews(bool enable)
        {
            for (int i = 0; i < allEntries.Count; i++)
            {
                LeaderboardInfamyEntry entry = allEntries[i];
                // The player's own row is skipped, so it stays visible whether the list is
                // expanded or collapsed.
                if (myUUID != null && entry.AccountId == myUUID)
                {
                    continue;
                }
                entry.gameObject.SetActive(enable);
            }
        }

        #endregion Methods
    }
}
