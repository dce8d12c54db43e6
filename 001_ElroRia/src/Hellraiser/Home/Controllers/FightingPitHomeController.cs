/*
 * Drives the Fighting Pit entry on the home screen: a reward badge tied to PvP reward
 * availability, and either a play-now label or a countdown for the current tier. While a tier
 * runs, it listens to the once-a-second time callback and refreshes the countdown. When the tier
 * ends, it swaps that listener for the model's OnTierStarted event, and OnTierStarted swaps back,
 * so the two subscriptions alternate. OnDestroy removes all of them.
 */
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Helpers.Extensions;
using TMPro;
using UnityEngine;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.RockyCore.UserInterfaces.Views;
using Assets.Sources.ElroRia.Hellraiser.PvP.Models;
using ElroRia.RockyCore.AccountHandling.Models;

namespace ElroRia.Hellraiser.Home.Controllers
{
    public class FightingPitHomeController : AViewController
    {
        [SerializeField]
        private GameObject fightingPitBadgeIcon;

        [SerializeField]
        private TextMeshPro txtFightingPitTierTimer;

        [SerializeField]
        private GameObject txtFightingPitPlayNow;

        [Inject]
        public TimeCallbacks TimeCallbacks { get; set; }

        [Inject]
        public PvPFightingPitModel PvPFightingPitModel { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void Initialize()
        {
            base.Initialize();

            // Keeps the badge in step with later reward changes; the call below sets its first
            // state.
            AccountDataModel.PvpRankingModel.OnPvPRewardsAvailableChanged += OnPvpRewardsChanged;

            UpdateRewardBadgeVisibility();
            UpdateVisuals();

            // Picks the starting subscription from the current tier state.
            if (PvPFightingPitModel.IsTierRunning)
            {
                TimeCallbacks.UpdateEverySecondCallback.AddListener(UnscaledOneSecondTick);
            }
            else
            {
                PvPFightingPitModel.OnTierStarted += OnTierStarted;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removing both the tier and tick handlers covers whichever one is attached at destroy
            // time; removing an unattached handler from a C# event has no effect.
            PvPFightingPitModel.OnTierStarted -= OnTierStarted;
            AccountDataModel.PvpRankingModel.OnPvPRewardsAvailableChanged -= OnPvpRewardsChanged;
            TimeCallbacks.UpdateEverySecondCallback.RemoveListener(UnscaledOneSecondTick);
        }

        public void UpdateRewardBadgeVisibility()
        {
            fightingPitBadgeIcon.SetActive(AccountDataModel.PvpRankingModel.IsRewardAvailable);
        }

        private void OnPvpRewardsChanged()
        {
            UpdateRewardBadgeVisibility();
        }

        private void UnscaledOneSecondTick(float pElapsedTime)
        {
            // Once the tier has ended, stops ticking, waits for the next tier and switches the
            // labels back to play-now.
            if (PvPFightingPitModel.IsTierRunning)
            {
                UpdateTimer();
            }
            else
            {
                TimeCallbacks.UpdateEverySecondCallback.RemoveListener(UnscaledOneSecondTick);
                PvPFightingPitModel.OnTierStarted += OnTierStarted;
                UpdateVisuals();
            }
        }

        private void UpdateVisuals()
        {
            if (PvPFightingPitModel.IsTierRunning)
            {
                txtFightingPitPlayNow.SetActive(false);
                txtFightingPitTierTimer.gameObject.SetActive(true);
                UpdateTimer();
            }
            else
            {
                txtFightingPitPlayNow.SetActive(true);
                txtFightingPitTierTimer.gameObject.SetActive(false);
            }
        }

        private void UpdateTimer()
        {
            // TotalSeconds keeps the fractional part; it is narrowed to float for the duration
            // formatter.
            double seconds = PvPFightingPitModel.TimeLeftInCurrentTier.TotalSeconds;
            string time = LocalizeHelper.Duration((float)seconds);
            txtFightingPitTierTimer.SetText(time);
        }

        private void OnTierStarted()
        {
            // Unsubscribes first, so the handler runs once per tier start and is not added twice
            // when the tier ends again.
            PvPFightingPitModel.OnTierStarted -= OnTierStarted;
            TimeCallbacks.UpdateEverySecondCallback.AddListener(UnscaledOneSecondTick);
            UpdateVisuals();
        }
    }
}
