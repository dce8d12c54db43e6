/*
 * Keeps the running special offers keyed by offer id, plus prime-day balancing rows keyed by id.
 * The AddOffer overloads turn server responses into offer objects, updating a running prime time
 * or prime day with the same id or registering a new offer. Registration wires the offer's events
 * and announces it through OnSpecialOfferAdded once its remaining time falls inside its display
 * window. A per-second tick advances every offer and drops those that stop running or are
 * exhausted. UpdateData must run before prime-day responses arrive, because an id without
 * balancing data is logged and ignored.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated.Alliance;
using ElroRia.Hellraiser.Net.Generated.Pvp;
using ElroRia.Hellraiser.Net.Generated.Shop;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using strange.extensions.signal.impl;
using ElroRia.SimpleLogger;
using SpecialOfferResponse = ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer.Response;
using PrimeDayResponse = ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay.Response;
using AllianceSeasonEventResponse = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent.Response;
using PvpSeasonEventResponse = ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent.Response;

namespace ElroRia.Hellraiser.SpecialOffers
{
    public class SpecialOffersModel : IBalancingModel<List<BalancingPrimeDay>>
    {
        [Inject] public TimeCallbacks TimeCallbacks { get; set; }
        [Inject] public AssetBundleModel AssetBundleModel { get; set; }
        [Inject] public ParseRewardHelper ParseRewardHelper { get; set; }
        [Inject] public AccountDataModel AccountDataModel { get; set; }
        [Inject] public ActiveQuestManager ActiveQuestManager { get; set; }

        /// <summary>
        /// Dispatched at most once per offer object, at the moment it becomes displayed.
        /// </summary>
        public Signal<ASpecialOffer> OnSpecialOfferAdded = new Signal<ASpecialOffer>();

        //server id --> offer (mostly only 1 offer running per type)
        private readonly Dictionary<int, ASpecialOffer> runningOffers = new Dictionary<int, ASpecialOffer>();
        /// <summary>
        /// Replaced wholesale by UpdateData; AddOffer(PrimeDayResponse) needs an entry here for the
        /// incoming id.
        /// </summary>
        private Dictionary<int, BalancingPrimeDay> balancingPrimeDays = new Dictionary<int, BalancingPrimeDay>();

        /// <summary>
        /// First-in-first-out queue of prime days with rewards or progress to show, read
        /// front-first by GetAndConsumeFirstPrimedayWithProgress.
        /// </summary>
        private List<PrimeDay> primeDaysWithProgressToShow = new List<PrimeDay>();

        #region public getter

        /// <summary>
        /// at maximum only 1 offer is possible!
        /// </summary>
        public PrimeTime CurrentOffer
        {
            // Returns the first PrimeTime met while enumerating runningOffers, or null when none
            // runs; if several exist, dictionary order decides which one.
            get
            {
                foreach (var offer in runningOffers)
                {
                    if (offer.Value is PrimeTime primeTime)
                    {
                        return primeTime;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// at maximum only 1 offer is possible!
        /// </summary>
        public AllianceCurrentSeason CurrentAllianceSeason
        {
            // Same search as CurrentOffer, for the alliance season offer type.
            get
            {
                foreach (var offer in runningOffers)
                {
                    if (offer.Value is AllianceCurrentSeason allianceCurrentSeason)
                    {
                        return allianceCurrentSeason;
                    }
                }

                return null;
            }
        }



        public PrimeDay GetAndConsumeFirstPrimedayWithProgress
        {
            // Each call removes the prime day it returns, so an entry is handed out only once per
            // enqueue.
            get
            {
                if (primeDaysWithProgressToShow.Count > 0)
                {
                    PrimeDay primeDay = primeDaysWithProgressToShow[0];
                    primeDaysWithProgressToShow.RemoveAt(0);
                    return primeDay;
                }

                return null;
            }
        }

        /// <summary>
        /// Snapshot copy, so callers may iterate while offers are added or removed.
        /// </summary>
        public ASpecialOffer[] Offers => runningOffers.Values.ToArray();

        #endregion

        #region public methods

        [PostConstruct]
        public void Init()
        {
            TimeCallbacks.UpdateEverySecondCallback.AddListener(OnTick);

        }

        public void UpdateData(List<BalancingPrimeDay> data)
        {
            // A list with a repeated id makes Dictionary.Add throw, leaving only the rows added
            // before it. Offers already running keep the balancing objects they were built with.
            balancingPrimeDays = new Dictionary<int, BalancingPrimeDay>(data.Count);
            for (var i = 0; i < data.Count; i++)
            {
                BalancingPrimeDay balPrimeDay = data[i];
                balancingPrimeDays.Add(balPrimeDay.id, balPrimeDay);
            }
        }

        private void OnTick(float deltaTime)
        {
            //avoid direct change the list!
            List<ASpecialOffer> ended = new List<ASpecialOffer>();
            foreach (KeyValuePair<int, ASpecialOffer> keyValuePair in runningOffers)
            {
                // An offer ends when its Tick reports it is no longer running, or when it still
                // runs but is exhausted, such as a prime day with no usages and no queued rewards.
                bool isRunning = keyValuePair.Value.Tick(deltaTime);
                if (isRunning == false)
                    ended.Add(keyValuePair.Value);
                else
                {
                    if(keyValuePair.Value.isExhausted())
                        ended.Add(keyValuePair.Value);
                }
            }

            //end every ended!
            for (int i = 0; i < ended.Count; i++)
            {
                ASpecialOffer offer = ended[i];

                // Removed offers are detached from all three events; Finish is not called on them
                // here.
                runningOffers.Remove(offer.OfferId);

                offer.OnEnd -= OnOfferEnded;
                offer.OnDataUpdate -= OnOfferUpdated;
                offer.OnTick -= OnOfferTick;
            }
        }

        /// <summary>
        /// A PrimeTime is built first to read its OfferId. A running prime time with that id gets
        /// the new data and the fresh object is dropped, while an id held by another offer type
        /// leaves everything unchanged.
        /// </summary>
        public void AddOffer(SpecialOfferResponse offer)
        {
            if (offer != null)
            {
                PrimeTime newPrimeTime = new PrimeTime(offer);

                if (runningOffers.TryGetValue(newPrimeTime.OfferId, out ASpecialOffer runningOffer))
                {
                    if (runningOffer is PrimeTime primeTime)
                    {
                        primeTime.Update(offer);
                    }
                }
                else
                {
                    LoadAssetBundleAndAddOffer(newPrimeTime);
                }
            }
        }

        /// <summary>
        /// Requires balancing data for the id. Obtained products are consolidated into one reward
        /// entry, queued on the new object for a new prime day or on the running one otherwise. A
        /// running prime day is then updated and enqueued for display unless it is already waiting.
        /// </summary>
        public void AddOffer(PrimeDayResponse primeDay)
        {
            if (primeDay == null)
                return;

            if (balancingPrimeDays.TryGetValue(primeDay.primeDayId, out BalancingPrimeDay balancingPrimeDay))
            {
                PrimeDay newPrimeDay = new PrimeDay(primeDay, balancingPrimeDay);
                ConsolidatedRewardVO container = null;
                if (primeDay.obtainedProducts != null && primeDay.obtainedProducts.Count > 0)
                {
                    container = ParseRewardHelper.ParseAndConsolidateRewards(primeDay.obtainedProducts);
                    newPrimeDay.ReceivedRewards.Add(container);
                }

                if (runningOffers.TryGetValue(primeDay.primeDayId, out ASpecialOffer runningOffer))
                {
                    if (runningOffer is PrimeDay existing)
                    {
                        if (container != null)
                        {
                            existing.ReceivedRewards.Add(container);
                        }


                        // Update runs after the reward is queued, so isExhausted sees the pending
                        // reward and the offer is not finished even if usages reached zero.
                        existing.Update(primeDay);

                        if (primeDaysWithProgressToShow.Contains(existing) == false)
                        {
                            primeDaysWithProgressToShow.Add(existing);
                        }
                    }
                }
                else
                {
                    LoadAssetBundleAndAddOffer(newPrimeDay);
                }
            }
            else
            {
                LoggerUtil.LogError( LoggerTags.HR_SPECIAL_OFFER, "Prime Day: Missing balancing data for Prime Day ID " + primeDay.primeDayId + ". Will ignore this Prime Day on client side!" );
            }
        }

        /// <summary>
        /// uses client data about player
        /// </summary>
        public void AddOffer(AllianceSeasonEventResponse allianceSeason)
        {
            if (allianceSeason == null)
                return;

            // Unlike prime time and prime day, alliance and PvP season offers with an already
            // registered id are not updated; LoadAssetBundleAndAddOffer ignores the duplicate.
            AllianceCurrentSeason offer = new AllianceCurrentSeason(allianceSeason, AccountDataModel.AllianceModel, ActiveQuestManager);
            LoadAssetBundleAndAddOffer(offer);
        }

        public void AddOffer(PvpSeasonEventResponse pvpSeason)
        {
            if (pvpSeason == null)
                return;

            PvPSeason offer = new PvPSeason(pvpSeason);
            LoadAssetBundleAndAddOffer(offer);
        }

        #endregion

        #region private methods

        private void LoadAssetBundleAndAddOffer(ASpecialOffer offer)
        {
            // An id already registered is ignored, so the first offer object for an id is kept and
            // its events are never attached twice.
            if (runningOffers.TryGetValue(offer.OfferId, out _ ))
            {
                return;
            }

            runningOffers.Add(offer.OfferId, offer);

            #region events

            offer.OnEnd += OnOfferEnded;
            offer.OnDataUpdate += OnOfferUpdated;

            #endregion

            // Offers already inside their display window are announced at once, and the rest wait
            // on OnTick. Example: with a window of 3600 and 1200 seconds left the offer shows
            // immediately; with 7200 left it waits until the count drops below 3600.
            if (offer.IsDisplayed == false)
            {
                if (offer.RemainingTime < offer.DisplayTimeBeforeEndInSeconds)
                {
                    OnSpecialOfferAdded.Dispatch(offer);
                    offer.IsDisplayed = true;
                }
                else
                {
                    offer.OnTick += OnOfferTick;
                }
            }
        }

        private void OnOfferTick(ASpecialOffer offer, int remainingTime)
        {
            // While this quest trigger is active no offer of any type is announced, and the
            // handler stays attached so the check repeats on later ticks.
            bool isAllianceOfferHideTriggerActive = ActiveQuestManager.IsTriggerActive("trigger.hidealliance"); 
            if (remainingTime < offer.DisplayTimeBeforeEndInSeconds && !isAllianceOfferHideTriggerActive)
            {
                if (offer.IsDisplayed == false)
                {
                    OnSpecialOfferAdded.Dispatch(offer);
                    offer.IsDisplayed = true;
                }

                // Detached once the window is reached, even if the offer was already displayed.
                offer.OnTick -= OnOfferTick;
            }
        }

        private void OnOfferEnded(ASpecialOffer offer)
        {
            // An ended prime day that still has rewards is moved to the back of the display queue;
            // one without rewards is dropped from it.
            if (offer is PrimeDay primeDay)
            {
                if (primeDaysWithProgressToShow.Contains(primeDay))
                {
                    primeDaysWithProgressToShow.Remove(primeDay);
                }

                if (primeDay.ReceivedRewards.Count > 0)
                {
                    primeDaysWithProgressToShow.Add(primeDay);
                }
            }
        }

        private void OnOfferUpdated(ASpecialOffer offer)
        {
            // Appends the prime day whenever it has queued rewards, without the Contains check
            // used in AddOffer.
            if (offer is PrimeDay primeDay && primeDay.ReceivedRewards.Count > 0)
            {
                primeDaysWithProgressToShow.Add(primeDay);
            }
        }

        #endregion


        public void Reset()
        {
            // Iterates a copy so entries can be removed. Handlers are detached before Finish, so
            // any event raised during Finish no longer reaches this model.
            foreach (ASpecialOffer aSpecialOffer in runningOffers.Values.ToArray())
            {
                runningOffers.Remove(aSpecialOffer.OfferId);
                aSpecialOffer.OnEnd -= OnOfferEnded;
                aSpecialOffer.OnDataUpdate -= OnOfferUpdated;
                aSpecialOffer.OnTick -= OnOfferTick;
                aSpecialOffer.Finish();
            }
            primeDaysWithProgressToShow.Clear();
        }
    }
}
