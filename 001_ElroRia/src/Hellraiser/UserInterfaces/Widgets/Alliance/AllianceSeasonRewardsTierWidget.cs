/*
 * Pops up the list of alliance season reward tiers at a world position, keeping a pool of entry
 * objects that only grows. Show adds entries until there is one per tier, fills and shows the
 * first ones, hides the rest, then moves the widget to the given position. CloseButtonClick just
 * hides it again.
 */
using System.Collections.Generic;
using ElroRia.UserInterface.Widgets;
using UnityEngine.EventSystems;
using UnityEngine;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.Hellraiser.Net.Generated;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceSeasonRewardsTierWidget : Widget, IEventSystemHandler
    {
        [SerializeField]
        private TextMeshProUGUI headlineTxt;
        [SerializeField]
        private RectTransform tipRectTransform;
        [SerializeField]
        private AllianceSeasonRewardsTierEntry seasonRewardsTierEntryPrefab;
        [SerializeField]
        private Transform contentAnchor;
        [SerializeField]
        private List<AllianceSeasonRewardsTierEntry> tierEntries;

        private List<SeasonRewardTier> tiers;

        public void Show(List<SeasonRewardTier> pRewardTiers, Vector3 worldPosition)
        {
            gameObject.SetActive(true);

            tiers = pRewardTiers;

            // The serialized list may be absent, so it is created before use; a null pRewardTiers
            // would throw at tiers.Count.
            if (tierEntries == null)
            {
                tierEntries = new List<AllianceSeasonRewardsTierEntry>();
            }

            headlineTxt.text = global::Core.Localization.Localize.Text("alliance_season_reward_title");

            // instantiate entries, as needed
            while (tierEntries.Count < tiers.Count)
            {
                AllianceSeasonRewardsTierEntry instance = Instantiate(seasonRewardsTierEntryPrefab);
                instance.transform.SetParent(contentAnchor, false);
                tierEntries.Add(instance);
            }
            // update or disable entries, as needed
            for (int i = 0; i < tierEntries.Count; i++)
            {
                // Example: with five pooled entries and three tiers, entries 0–2 are filled and
                // shown, and 3–4 are hidden but kept for a longer list later.
                if (i >= tiers.Count)
                {
                    tierEntries[i].gameObject.SetActive(false);
                }
                else
                {
                    tierEntries[i].gameObject.SetActive(true);
                    tierEntries[i].SetValues(tiers[i]);
                }
            }

            transform.position = worldPosition;
        }

        public void CloseButtonClick()
        {
            gameObject.SetActive(false);
        }
    }
}
