namespace ElroRia.Hellraiser.Account.VOs
{
	/// <summary>
	/// Currency ids by their role; the values are the balancing ids, as in Currency.EType.
	/// </summary>
	public enum CurrencyType
	{
		SoftCurrency = 1,
		HC1 = 2,
		HC2 = 3
	}
}
