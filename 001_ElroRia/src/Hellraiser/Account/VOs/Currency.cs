namespace ElroRia.Hellraiser.Account.VOs
{
    /// <summary>
    /// An amount of one currency, named by its balancing id. The amount can be changed in place, so
    /// holders of the same instance see the new value.
    /// </summary>
    public class Currency
    {
        /// <summary>
        /// Currency ids the shop shows in its currency bar.
        /// </summary>
        public enum EType
        {
            GOLD = 1,
            HC1 = 2,
            RED_GEM = 3,
            MAIN = 4
        }

        public Currency(int id, long amount)
        {
            Id = id;
            Amount = amount;
        }

        public Currency(CurrencyType type, long amount) : this((int)type, amount)
        {
        }

        public int Id { get; private set; }

        public long Amount { get; set; }

        public override string ToString()
        {
            return "Currency(" + Id + ": " + Amount + ")";
        }
    }
}
