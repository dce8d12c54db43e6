/*
 * Shows an alliance's season standing: points and rank for the current and previous season, a
 * countdown text and a slider for the share of the season still left. Initialize stores the data
 * and callbacks and hides the previous-season and rewards buttons when there is nothing to wire
 * them to. It then fills the optional bottom block and starts the countdown through
 * SetRemaningTime. Update ticks remainingSeconds down each frame and redraws through
 * UpdateSeasonCounters, while SetSeason swaps title and label and restarts or stops the countdown.
 * remainingSeconds and totalSeconds are the shared state, and either one at zero or below halts
 * the ticking.
 */
using System;
using System.Collections;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceRankingInfoWidget : Widget
    {
        [SerializeField]
        private TMPro.TextMeshProUGUI TitleText;
        [SerializeField]
        private TMPro.TextMeshProUGUI TimeRemainingText;
        [SerializeField]
        private TMPro.TextMeshProUGUI CurrentTyrannyPointsLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI CurrentTyrannyPointsAmount;
        [SerializeField]
        private TMPro.TextMeshProUGUI CurrentAllianceRankLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI CurrentAllianceRankAmount;

        [SerializeField]
        private TMPro.TextMeshProUGUI PreviousSeasonLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI PreviousTyrannyPointsLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI PreviousTyrannyPointsAmount;
        [SerializeField]
        private TMPro.TextMeshProUGUI PreviousAllianceRankLabel;
        [SerializeField]
        private TMPro.TextMeshProUGUI PreviousAllianceRankAmount;
        [SerializeField]
        private UnityEngine.UI.Slider timeSlider;

        [SerializeField]
        private RectTransform bottomPart;
        [SerializeField]
        private RectTransform topPart;

        private AllianceBasicDataVO allianceBasicData;
        private SpecialOffersModel specialOffersModel;
        private Action<Vector3> OnRewardsCallback;
        private Action OnPreviousSeasonCallback;
        private UIButton rewardsButton;

        /// <summary>
        /// Both start at -1, so Update does nothing until SetRemaningTime has read a running
        /// season.
        /// </summary>
        private float totalSeconds = -1;
        private float remainingSeconds = -1;

        /// <summary>
        /// Reused for every countdown redraw; the same three keys are overwritten instead of a new
        /// table being built each frame.
        /// </summary>
        private Hashtable locaParams = new Hashtable();

        /// <summary>
        /// Expects GetButtonByContainerName to find both "PreviousSeasonButton" and
        /// "RewardsButton", and expects pSpecialOffersModel to be non-null.
        /// </summary>
        public void Initialize(AllianceBasicDataVO pAllianceDataVo, SpecialOffersModel pSpecialOffersModel, Action<Vector3> pOnRewardsCallback, bool pShowBottom = true, Action pOnPressPreviousCallback = null)
        {
            allianceBasicData = pAllianceDataVo;
            specialOffersModel = pSpecialOffersModel;
            OnRewardsCallback = pOnRewardsCallback;
            OnPreviousSeasonCallback = pOnPressPreviousCallback;

            UIButton previousSeasonButton = GetButtonByContainerName("PreviousSeasonButton");

            if (OnPreviousSeasonCallback == null)
            {
                previousSeasonButton.gameObject.SetActive(false);
            }
            else
            {
                previousSeasonButton.text = string.Empty;
                previousSeasonButton.onClick.AddListener(OnClickPreviousSeason);
            }

            rewardsButton = GetButtonByContainerName("RewardsButton");

            if (pSpecialOffersModel.CurrentAllianceSeason == null)
            {
                rewardsButton.gameObject.SetActive(false);
            } else
            {
                rewardsButton.text = string.Empty;
                rewardsButton.onClick.AddListener(OnClickRewards);
            }

            // When pShowBottom is false the points and rank texts are not filled, so they keep
            // whatever they showed before.
            bottomPart.gameObject.SetActive(pShowBottom);

            if (pShowBottom)
            {
                CurrentTyrannyPointsLabel.text = global::Core.Localization.Localize.Text("alliance_ranking_info_tyranny_points_label");
                CurrentTyrannyPointsAmount.text = global::Core.Localization.Localize.Number(allianceBasicData.Points);

                CurrentAllianceRankLabel.text = global::Core.Localization.Localize.Text("alliance_ranking_info_rank_label");
                CurrentAllianceRankAmount.text = global::Core.Localization.Localize.Number(allianceBasicData.Rank);

                PreviousTyrannyPointsLabel.text = global::Core.Localization.Localize.Text("alliance_ranking_info_tyranny_points_label");
                PreviousTyrannyPointsAmount.text = global::Core.Localization.Localize.Number(allianceBasicData.PreviousSeasonPoints);

                PreviousAllianceRankLabel.text = global::Core.Localization.Localize.Text("alliance_ranking_info_rank_label");
                PreviousAllianceRankAmount.text = global::Core.Localization.Localize.Number(allianceBasicData.PreviousSeasonRank);
            }

            TitleText.text = global::Core.Localization.Localize.Text("alliance_member_info_current_season");
            PreviousSeasonLabel.text = global::Core.Localization.Localize.Text("alliance_member_info_previous_season");

            SetRemaningTime();
        }

        private void OnClickPreviousSeason()
        {
            if (OnPreviousSeasonCallback != null)
            {
                OnPreviousSeasonCallback.Invoke();
            }
        }

        private void OnClickRewards()
        {
            if (OnRewardsCallback != null)
            {
                // The caller gets the rewards button's world position, the same kind of Vector3
                // that AllianceSeasonRewardsTierWidget.Show moves itself to.
                OnRewardsCallback.Invoke(rewardsButton.transform.position);
            }
        }

        private void SetRemaningTime()
        {
            if (specialOffersModel.CurrentAllianceSeason != null)
            {
                // Both values are used as seconds, since Update subtracts Time.deltaTime from one
                // and the slider divides by the other.
                remainingSeconds = specialOffersModel.CurrentAllianceSeason.RemainingTime;

                totalSeconds = specialOffersModel.CurrentAllianceSeason.CurrentSeasonDurationInSeconds;

                UpdateSeasonCounters();
            }
            else
            {
                TimeRemainingText.text = global::Core.Localization.Localize.Text("alliance_season_ended");
                timeSlider.value = 0;
            }
        }

        protected void Update()
        {
            if (remainingSeconds > 0 && totalSeconds > 0)
            {
                remainingSeconds -= Time.deltaTime;
                // Once the subtraction reaches zero or below nothing is redrawn, so text and
                // slider keep their last values.
                if (remainingSeconds > 0)
                {
                    UpdateSeasonCounters();
                }
            }
        }

        private void UpdateSeasonCounters()
        {
            // Splits the seconds left into whole days, hours and minutes; the local named seconds
            // carries minutes and fills {MM}. Example: for 93784 s, seconds is 1563.07 and then
            // 3.07 after %60, hours is 26.05 and then 2.05 after %24, and days is 1.09. After
            // flooring this gives {DD}=1, {HH}=2 and {MM}=3.
            float t = remainingSeconds;
            float seconds = 0.0f;
            float hours = 0.0f;
            float days = 0.0f;

            seconds = t / 60.0f;
            hours = seconds / 60f;
            seconds %= 60;
            days = hours / 24;
            hours %= 24;
            seconds = Mathf.Floor(seconds);
            hours = Mathf.Floor(hours);
            days = Mathf.Floor(days);

            locaParams["{DD}"] = days;
            locaParams["{HH}"] = hours;
            locaParams["{MM}"] = seconds;

            // A day or more left picks the days text, otherwise the hours text; the example above
            // has days 1, so it takes the days key.
            if (days >= 1)
            {
                TimeRemainingText.text = global::Core.Localization.Localize.Text("alliance_ranking_info_remaining_days", locaParams);
            }
            else
            {
                TimeRemainingText.text = global::Core.Localization.Localize.Text("alliance_ranking_info_remaining_hours", locaParams);
            }

            // Share of the season still left, falling toward 0; 93784 s left of a 604800 s season
            // puts the slider near 0.155.
            timeSlider.value = remainingSeconds / totalSeconds;
        }

        public void SetSeason(ESeason seasonDisplaying)
        {
            if (seasonDisplaying == ESeason.CurrentSeason)
            {
                TitleText.text = global::Core.Localization.Localize.Text("alliance_member_info_current_season");
                PreviousSeasonLabel.text = global::Core.Localization.Localize.Text("alliance_member_info_previous_season");

                SetRemaningTime();
            }
            else
            {
                // Title and label trade places, so the label always names the season not on
                // display.
                TitleText.text = global::Core.Localization.Localize.Text("alliance_member_info_previous_season");
                PreviousSeasonLabel.text = global::Core.Localization.Localize.Text("alliance_member_info_current_season");

                TimeRemainingText.text = global::Core.Localization.Localize.Text("alliance_season_ended");
                // A full slider with the ended text marks a finished season, and remainingSeconds
                // at -1 stops Update from changing either.
                timeSlider.value = 1;
                remainingSeconds = -1;
            }
        }
    }
}
