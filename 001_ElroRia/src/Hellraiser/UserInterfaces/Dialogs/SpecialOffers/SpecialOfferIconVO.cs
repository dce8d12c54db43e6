using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
    /// <summary>
    /// Properties of an offer's icon: the offer whose ticks and end it shows.
    /// </summary>
    public class SpecialOfferIconVO : IViewPropertiesVO
    {
        public SpecialOfferIconVO(ASpecialOffer pOffer)
        {
            Offer = pOffer;
        }

        public ASpecialOffer Offer { get; private set; }
    }
}
