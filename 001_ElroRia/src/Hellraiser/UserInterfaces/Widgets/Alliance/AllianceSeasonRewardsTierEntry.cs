/*
 * Shows one season reward tier: a rank heading chosen from the tier's bounds, and the omens that
 * tier pays.
 */
using ElroRia.UserInterface.Widgets;
using UnityEngine.EventSystems;
using UnityEngine;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using System.Collections;
using ElroRia.Hellraiser.Net.Generated;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceSeasonRewardsTierEntry : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI txtPointsTitle;
        [SerializeField]
        private TextMeshProUGUI txtPointsValue;

        private SeasonRewardTier tier;

        public void SetValues(SeasonRewardTier pTier)
        {
            tier = pTier;
            // {rank} repeats MinRank so the single-rank text can name one rank, while the range
            // texts use {min} and {max}.
            Hashtable locaParameters = new Hashtable()
            {
                {"{min}", global::Core.Localization.Localize.Number(pTier.MinRank) },
                {"{max}", global::Core.Localization.Localize.Number(pTier.MaxRank)},
                {"{rank}", global::Core.Localization.Localize.Number(pTier.MinRank)}
            };

            // Equal bounds are tested first, so a tier with both bounds at 0 gets the single text,
            // not the open-ended one. For example, 3–3 is single, 11–0 is open-ended and 4–10 is a
            // range.
            if (pTier.MinRank == pTier.MaxRank)
            {
                txtPointsTitle.text = global::Core.Localization.Localize.Text("alliance_season_reward_tier_single", locaParameters);
            }
            else if (pTier.MaxRank == 0)
            {
                txtPointsTitle.text = global::Core.Localization.Localize.Text("alliance_season_reward_tier_endless", locaParameters);
            }
            else
            {
                txtPointsTitle.text = global::Core.Localization.Localize.Text("alliance_season_reward_tier_range", locaParameters);
            }

            txtPointsValue.text = global::Core.Localization.Localize.Number(tier.RewardedOmens);
        }
    }
}
