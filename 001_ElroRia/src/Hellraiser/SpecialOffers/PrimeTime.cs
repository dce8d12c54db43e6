/*
 * Wraps a server special-offer response as a prime-time offer whose only exposed value is the
 * bonus premium, and Update replaces the stored response. Clicking marks the offer as shown and
 * opens its dialog unless that dialog is already visible.
 */
using ElroRia.Hellraiser.Net.Generated.Shop;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using SpecialOfferResponse = ElroRia.Hellraiser.Net.Generated.Shop.SpecialOffer.Response;

namespace ElroRia.Hellraiser.SpecialOffers
{
    public class PrimeTime : ASpecialOffer
    {
        private SpecialOfferResponse serverData;

        public int BonusPremium => serverData.bonusPremium;

        public PrimeTime(SpecialOfferResponse serverData) : base(serverData.eventId, serverData.remainingTime)
        {
            this.serverData = serverData;
        }

        /// <summary>
        /// Replaces the data without raising any update event and without checking for expiry.
        /// </summary>
        public void Update(SpecialOfferResponse offer)
        {
            serverData = offer;
        }

        #region ASpecialOffer

        public override UIAssetDescriptionVO GetIconAssetDescriptionVo => UiElementNames.PRIME_TIME_SPECIAL_OFFER_ICON;

        public override void OnClick(UIManager uiManager)
        {
            // SpecialOffersManager.InitIcon reads this flag, so later icon setup no longer
            // auto-opens this dialog.
            ShownAtLeastOnce = true;

            if (uiManager.IsVisible(UiElementNames.PRIME_TIME_DIALOG) == false)
            {
                uiManager.Show(UiElementNames.PRIME_TIME_DIALOG, new PrimeTimeDialogVO(this));
            }
        }

        public override string ToString()
        {
            return $"{nameof(PrimeTime)} [bonusPremium={BonusPremium}]";
        }

        #endregion
    }
}
