/*
 * Null-safe extension checks that classify an ObtainedProduct by which field is set; a gacha
 * ticket also needs a gacha currency id and a positive amount.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Net.Helpers
{
    public static class ObtainedProductExtension
    {
        public static bool IsGachaTicket(this ObtainedProduct product)
        {
            return product != null && CashModel.IsGachaCurrency(product.currencyId) && product.amount > 0;
        }

        public static bool IsHero(this ObtainedProduct product)
        {
            return product != null && product.hero != null;
        }

        public static bool IsEquipment(this ObtainedProduct product)
        {
            return product != null && product.equipmentItem != null;
        }
    }
}
