/*
 * Wraps one server prime-day offer together with its balancing row, exposing progress toward an HC
 * reward, remaining usages and a display timer. Update swaps in fresh server data but first
 * remembers the previous progress and usage count. ConsumeOldHC1Progress later hands these out as
 * a before/after pair and then resets them. Rewards granted by the server are queued in
 * ReceivedRewards, and ShowRewards pops them one popup at a time. The offer counts as exhausted
 * only once usages are zero and that queue is empty.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated.Shop;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using PrimeDayResponse = ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay.Response;

namespace ElroRia.Hellraiser.SpecialOffers
{
    public class PrimeDay : ASpecialOffer
    {
        /// <summary>
        /// Cycle length of the displayed timer; see CalcFakeTimerValue.
        /// </summary>
        private const float MAX_FAKE_TIME_IN_SECONDS = 1800;
        /// <summary>
        /// Value returned by RemainingTime and recomputed on every Tick; the constructor does not
        /// set it, so it reads 0 until the first Tick.
        /// </summary>
        protected float fakeRemainingTime;
        
        private PrimeDayResponse serverData;

        public override float RemainingTime => fakeRemainingTime;

        private readonly BalancingPrimeDay balData;

        /// <summary>
        /// Baselines captured by Update and reset by ConsumeOldHC1Progress, so the consumer sees
        /// only the change since its last call.
        /// </summary>
        private float previousHCProgress = 0;
        private int previousRemainingUsages = 0;

        #region receivedRewards

        /// <summary>
        /// Queue of server-granted rewards not yet shown; SpecialOffersModel appends entries and
        /// ShowRewards removes them from the front.
        /// </summary>
        private List<ConsolidatedRewardVO> _receivedRewards = new List<ConsolidatedRewardVO>();

        #endregion

        public int TotalMoneyAmountInBaseCurrency => balData.currencyValueUsDollar;
        public float RequiredHCAmount => balData.hcAmountForReward;

        /// <summary>
        /// zero-point based, can be greater than RequiredHcAmount
        /// </summary>
        public float HCProgress => serverData.currentHC1;

        public int BuyLimit => balData.buyLimit;
        public int PercentageBonus => balData.shownPercentBonus;


        public int RemainingUsages => serverData.remainingUsageAmount;

        public PrimeDay(PrimeDayResponse primeDay, BalancingPrimeDay balPrimeDay) : base(primeDay.primeDayId, primeDay.remainingTime)
        {
            serverData = primeDay;
            balData = balPrimeDay;
        }

        public List<BalancingPrimeDayReward> RewardGachas => balData.reward;
        public int PrimeDayId => serverData.primeDayId;

        #region ASpecialOffer

        public override UIAssetDescriptionVO GetIconAssetDescriptionVo => UiElementNames.PRIME_DAY_SPECIAL_OFFER_ICON_10000;

        public int Duration => serverData.duration;

        public void Update(PrimeDayResponse primeDay)
        {
            previousHCProgress = serverData.currentHC1;
            previousRemainingUsages = serverData.remainingUsageAmount;

            serverData = primeDay;

            // Negative usage counts are clamped so isExhausted and the usage difference in
            // ConsumeOldHC1Progress work from zero.
            if (serverData.remainingUsageAmount < 0)
            {
                serverData.remainingUsageAmount = 0;
            }

            // A still-usable offer notifies listeners; an exhausted one is finished here instead.
            if (isExhausted() == false)
            {
                DispatchOnDataUpdate();
            }
            else
            {
                Finish();
            }
        }

        public List<ConsolidatedRewardVO> ReceivedRewards => _receivedRewards;

        public override bool Tick(float deltaSeconds)
        {
            // The fold uses the time left after this tick's delta; the real remainingTime itself
            // is still advanced by base.Tick.
            fakeRemainingTime = CalcFakeTimerValue(remainingTime - deltaSeconds);
            return base.Tick(deltaSeconds);
        }

        /// <summary>
        /// Folds the real remaining time into cycles of MAX_FAKE_TIME_IN_SECONDS by subtracting
        /// whole 1800-second steps: 4000 becomes 2200 then 400. Exactly 3600 stops at 1800 because
        /// the loop needs a strictly greater value. Values of 1800 or less, including negatives,
        /// pass through unchanged.
        /// </summary>
        private float CalcFakeTimerValue(float realRemainingTime)
        {
            float fakeRemainingTime = realRemainingTime;

            //set fake time while remainingtime greater than remaining fake time 
            while (fakeRemainingTime > MAX_FAKE_TIME_IN_SECONDS)
            {
                fakeRemainingTime -= MAX_FAKE_TIME_IN_SECONDS;
            }

            return fakeRemainingTime;
        }

        /// <summary>
        /// Rewards still waiting in the queue keep the offer alive even after all usages are spent,
        /// so they can still be shown before it ends.
        /// </summary>
        public override bool isExhausted()
        {
            return serverData.remainingUsageAmount <= 0 && ReceivedRewards.Count == 0;
        }

        /// <summary>
        /// Reports progress and usages spent since the last baseline, then moves the baseline to
        /// the current data. A second call without an Update in between therefore reports no
        /// change. Example: previous usages 3 and current 1 give amountOfUsages 2.
        /// </summary>
        public void ConsumeOldHC1Progress(out float oldProgress, out float newProgress, out int amountOfUsages)
        {
            oldProgress = previousHCProgress;
            newProgress = serverData.currentHC1;
            amountOfUsages = previousRemainingUsages - serverData.remainingUsageAmount;

            previousHCProgress = serverData.currentHC1;
            previousRemainingUsages = serverData.remainingUsageAmount;
        }

        public override void OnClick(UIManager uiManager)
        {
            // SpecialOffersManager.InitIcon checks this flag, so later icon setup no longer opens
            // the dialog automatically.
            ShownAtLeastOnce = true;
            if (uiManager.IsVisible(UiElementNames.PRIME_DAY_DIALOG_10000) == false)
                uiManager.Show(UiElementNames.PRIME_DAY_DIALOG_10000, new PrimeDayDialogVO(this));
        }

        public override string ToString()
        {
            return $"{nameof(PrimeDay)} [ID={serverData.primeDayId}]";
        }

        public override void Finish()
        {
            // Zeroing the usages first makes isExhausted true as soon as no rewards remain queued,
            // before base.Finish runs.
            serverData.remainingUsageAmount = 0;
            base.Finish();
        }


        #endregion

        /// <summary>
        /// Shows only the front reward; the popup's close callback shows the next one, so rewards
        /// appear one after another.
        /// </summary>
        public void ShowRewards(UIManager uiManager)
        {
            if (ReceivedRewards.Count > 0)
            {
                ConsolidatedRewardVO reward = ReceivedRewards[0];
                ReceivedRewards.RemoveAt(0);

                uiManager.Show(UiElementNames.MULTIPLE_REWARD_POPUP, new MultipleRewardPopupVO(reward, "primeDay_confirmation_dialogue_title", OnMultipleRewardClosed));
            }
        }

        private void OnMultipleRewardClosed()
        {
            if (ReceivedRewards.Count > 0)
            {
                UIManager uiManager = Things.Get<UIManager>();
                ShowRewards(uiManager);
            }
            else
            {
                // With the queue empty and no usages left the offer is finished; if usages remain
                // it keeps running.
                bool primeDayIsEnded = serverData.remainingUsageAmount <= 0;
                if (primeDayIsEnded)
                {
                    Finish();
                }
            }
        }
    }
}
