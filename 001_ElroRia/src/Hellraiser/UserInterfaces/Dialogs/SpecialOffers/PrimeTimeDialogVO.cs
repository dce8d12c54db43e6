using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
    /// <summary>
    /// Properties of the prime time dialog: the offer it shows.
    /// </summary>
    public class PrimeTimeDialogVO : IViewPropertiesVO
    {
        public PrimeTimeDialogVO(PrimeTime pOffer)
        {
            Offer = pOffer;
        }

        public PrimeTime Offer { get; private set; }
    }
}
