namespace ElroRia.Hellraiser.Account.VOs
{
	/// <summary>
	/// An amount of one currency, named by its balancing id (the Currencies table of the balancing
	/// data). Id 0 with amount 0 stands for "no cost".
	/// </summary>
	public class Currency
	{
		/// <summary>
		/// The currency ids the code names directly; they match the ids of the balancing data.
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
			return "Currency {Id: " + Id + ", Amount: " + Amount + "}";
		}
	}
}
