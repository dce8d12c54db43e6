/*
 * Holds a cost that is either a currency amount or an adventure mode energy amount, depending on
 * which constructor was used.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Balancing.VOs
{
    public class CostVO
    {
        private Currency _currency;
        /// <summary>
        /// -1 marks a currency cost because only the energy constructor overwrites it. With the
        /// energy constructor, Currency stays at its default value.
        /// </summary>
        private int _adventureModeEnergyCost = -1;

        public CostVO (Currency currency)
        {
            _currency = currency;
        }

        public CostVO (int adventureModeEnergyCost)
        {
            _adventureModeEnergyCost = adventureModeEnergyCost;
        }


        public Currency Currency
        {
            get{ return _currency; }
        }

        public int AdventureModeEnergyCost
        {
            get{ return _adventureModeEnergyCost; }
        }
    }
}
