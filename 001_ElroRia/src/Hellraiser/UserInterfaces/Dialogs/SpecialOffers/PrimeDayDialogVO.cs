using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
    /// <summary>
    /// Properties of the prime day dialog: the offer it shows.
    /// </summary>
    public class PrimeDayDialogVO : IViewPropertiesVO
    {
        public PrimeDayDialogVO(PrimeDay pOffer)
        {
            Offer = pOffer;
        }

        public PrimeDay Offer { get; private set; }
    }
}
