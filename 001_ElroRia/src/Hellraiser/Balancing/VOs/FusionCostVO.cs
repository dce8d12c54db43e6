/*
 * Wraps the currency price of a fusion in a value object whose cost cannot be changed after
 * construction.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.Balancing.VOs
{
    public class FusionCostVO
    {
        private Currency cost;

        public FusionCostVO (Currency pCost)
        {
            cost = pCost;
        }

        public Currency Cost
        {
            get{ return cost; }
        }
    }
}
