/*
 * Keeps an offer icon in step with its special offer: it listens to the offer's tick and end
 * events and shows the remaining seconds. When the offer ends it removes itself through UiManager,
 * and it hands clicks to the offer.
 */
using ElroRia.Hellraiser.Localization.Components;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.UserInterfaces;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
    public class SpecialOfferIcon : AViewController<SpecialOfferIconVO>
    {
        [SerializeField]
        private TimeTickerTextComponent timeLocalizer;

        public SpecialOfferIcon()
        { }

        public override void Initialize()
        {
            Properties.Offer.OnTick += OnSpecialOfferTick;
            Properties.Offer.OnEnd += OnSpecialOfferEnd;
        }

        /// <summary>
        /// Unsubscribes the same handlers added in Initialize, so a destroyed icon no longer
        /// receives the offer's events.
        /// </summary>
        protected override void OnDestroy()
        {
            Properties.Offer.OnTick -= OnSpecialOfferTick;
            Properties.Offer.OnEnd -= OnSpecialOfferEnd;
            base.OnDestroy();
        }

        private void OnSpecialOfferEnd(ASpecialOffer offer)
        {
            UiManager.RemoveOfferIcon(this);
        }

        private void OnSpecialOfferTick(ASpecialOffer offer, int remainingSeconds)
        {
            timeLocalizer.RemainingSeconds = remainingSeconds;
        }

        public void OnClicked()
        {
            Properties.Offer.OnClick(UiManager);
        }
    }
}
